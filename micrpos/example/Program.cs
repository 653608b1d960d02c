using System;
using micrpos;

namespace example
{
    /// <summary>
    /// Asks the dongle library whether a dongle is present and whether the program runs as a demo.
    /// </summary>
    static class Program
    {
        static void Main()
        {
            using (LibPOS pos = new LibPOS())
            {
                Console.WriteLine("HasLock: " + pos.HasLock());
                Console.WriteLine("IsDemo: " + pos.IsDemo());
                pos.StopService();
            }
        }
    }
}
