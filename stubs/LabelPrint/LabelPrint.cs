// Stand-in for the label print program issLabelPrintPOS.exe: it only records the arguments it
// was started with, a line each start, in issLabelPrintPOS.args.txt beside it.
using System;
using System.IO;

static class LabelPrint
{
    static void Main()
    {
        string[] args = Environment.GetCommandLineArgs();
        File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "issLabelPrintPOS.args.txt"),
            string.Join(" ", args, 1, args.Length - 1) + Environment.NewLine);
    }
}
