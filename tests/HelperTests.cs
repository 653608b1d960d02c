/*
 * Checks static helpers in AdminContext, Gfunc, GLog, UILogWriter and SIRunEXE: version
 * comparison, splitting and parsing, zlib compression, truncating by byte count, media extension
 * checks, copying and emptying folders, writing logs, and finding and starting processes. The log
 * test reads files under the output folder, and the last test prepends a folder to the process
 * PATH and restores PATH in finally.
 */
using System;
using System.IO;
using System.Text;
using ServerAdmin;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Text, number, file, log and process helpers.
    /// </summary>
    public class HelperTests
    {
        [Fact]
        public void TextAndNumberHelpers()
        {
            // CheckVersion is true when the first version is later, and false when the two are
            // equal or the first is empty.
            Assert.True(AdminContext.CheckVersion("20191030", "20191029"));
            Assert.False(AdminContext.CheckVersion("20191029", "20191029"));
            Assert.False(AdminContext.CheckVersion("", "1"));
            // SubStr counts pieces from 1 after splitting on the separator. In "a,,c" piece 1 is
            // "a", piece 2 is the empty middle and piece 3 is "c"; piece 4 does not exist and
            // gives "".
            Assert.Equal("c", Gfunc.SubStr("a,,c", ",", 3));
            Assert.Equal("", Gfunc.SubStr("a,,c", ",", 2));
            Assert.Equal("a", Gfunc.SubStr("a,,c", ",", 1));
            Assert.Equal("", Gfunc.SubStr("a,,c", ",", 4));
            Assert.Equal(1.5m, Gfunc.DecParse(1.5m.ToString()));
            // Text that cannot be parsed gives 0, and BoolParse reads "1" as false.
            Assert.Equal(0, Gfunc.IntParse("x"));
            Assert.False(Gfunc.BoolParse("1"));
        }

        [Fact]
        public void CompressReachesZlib()
        {
            byte[] source = Encoding.UTF8.GetBytes(new string('a', 1000));
            byte[] dest = new byte[100];
            // length goes in as the buffer capacity and comes back as the compressed size, which
            // the read below uses. A return of 0 is zlib's success code.
            UIntPtr length = (UIntPtr)dest.Length;
            Assert.Equal(0, Gfunc.compress(ref dest[0], ref length, ref source[0], (UIntPtr)source.Length));
            // A zlib stream: a two-byte header, then deflate data.
            using (var deflate = new System.IO.Compression.DeflateStream(new MemoryStream(dest, 2, (int)length - 2), System.IO.Compression.CompressionMode.Decompress))
            using (var text = new StreamReader(deflate))
                Assert.Equal(new string('a', 1000), text.ReadToEnd());
        }

        [Fact]
        public void StringTruncateCountsBytes()
        {
            // Text within the limit comes back unchanged, and null gives "".
            Assert.Equal("abc", Gfunc.StringTruncate("abc", 5));
            Assert.Equal("", Gfunc.StringTruncate(null, 5));
            // The limit counts bytes in Encoding.Default, not characters, so "abcdef" is cut to 3
            // bytes.
            string cut = Gfunc.StringTruncate("abcdef", 3);
            Assert.Equal(3, Encoding.Default.GetByteCount(cut));
            Assert.StartsWith("abc", cut);
            // A limit that ends just after a whole double-byte character keeps it.
            Assert.Equal("中", Gfunc.StringTruncate("中文", Encoding.Default.GetByteCount("中")));
        }

        [Fact]
        public void VideoOrPicturePathsAreChecked()
        {
            // The extension is matched without regard to case and after trimming a trailing space.
            // ".gif" is not accepted, and null gives false.
            Assert.True(AdminContext.CheckVideoOrPic(@"C:\ads\Spring.MP4"));
            Assert.True(AdminContext.CheckVideoOrPic("a.jpeg "));
            Assert.False(AdminContext.CheckVideoOrPic("a.gif"));
            Assert.False(AdminContext.CheckVideoOrPic(null));
        }

        [Fact]
        public void DirectoriesAreCopiedAndEmptied()
        {
            string src = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            string dest = Directory.CreateDirectory(src + "_copy").FullName;
            Directory.CreateDirectory(Path.Combine(src, "sub"));
            File.WriteAllText(Path.Combine(src, "sub", "a.txt"), "A");
            File.WriteAllText(Path.Combine(src, "b.txt"), "B");
            // DirectoryCopy also copies subfolders and their files. DirectoryDelete empties the
            // folder but keeps the folder itself.
            AdminContext.DirectoryCopy(src, dest);
            Assert.Equal("A", File.ReadAllText(Path.Combine(dest, "sub", "a.txt")));
            Assert.Equal("B", File.ReadAllText(Path.Combine(dest, "b.txt")));
            AdminContext.DirectoryDelete(dest);
            Assert.True(Directory.Exists(dest));
            Assert.Empty(Directory.GetFileSystemEntries(dest));
        }

        [Fact]
        public void LogsAreAppended()
        {
            string logDir = Directory.CreateDirectory(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log")).FullName;
            string marker = Guid.NewGuid().ToString("N");
            GLog.WriteLog(marker);
            // GLog appends to Log\日志.txt in GB2312. UILogWriter appends the message and the
            // exception text to a daily UILog file named after the date.
            Assert.Contains(marker, File.ReadAllText(Path.Combine(logDir, "日志.txt"), Encoding.GetEncoding("GB2312")));

            UILogWriter.WriteLog(marker, DateTime.Now, new InvalidOperationException("boom"));
            string ui = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UILog", "FrmLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt"));
            Assert.Contains(marker, ui);
            Assert.Contains("boom", ui);
        }

        [Fact]
        public void ProcessesAreFoundByName()
        {
            string name = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            Assert.True(SIRunEXE.CheckExistByProcessName(name));
            Assert.NotEmpty(SIRunEXE.GetProcessesByName(name));
            Assert.False(SIRunEXE.CheckExistByProcessName("no-such-process-" + Guid.NewGuid().ToString("N")));
            // Assert.Throws needs the exact type, so Run reports a missing program as a plain
            // Exception.
            Assert.Throws<Exception>(() => SIRunEXE.Run("/no/such/program-" + Guid.NewGuid().ToString("N"), ""));
        }

        [Fact]
        public void RunCmdEndsWhenTheShellWritesMoreThanAPipeHolds()
        {
            // A cmd.exe of this test's own on PATH: it reads the command, prints 1 MB, reads exit.
            string bin = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            // The script writes 1,000,000 bytes, more than a pipe buffer holds. Finishing within
            // 20 seconds shows that RunCmd reads the output while the shell runs, because a shell
            // blocked on a full pipe would never reach its last read.
            File.WriteAllText(Path.Combine(bin, "cmd.exe"), "#!/bin/sh\nread line\nhead -c 1000000 /dev/zero\nread line\n");
            // The script needs the execute bit before a PATH lookup can start it.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "cmd.exe")).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + Path.PathSeparator + path);
            try
            {
                Assert.True(System.Threading.Tasks.Task.Run(() => SIRunEXE.RunCmd("dir")).Wait(20000));
            }
            finally
            {
                // PATH belongs to the whole process, so it is restored even when the wait fails.
                Environment.SetEnvironmentVariable("PATH", path);
                Directory.Delete(bin, true);
            }
        }
    }
}
