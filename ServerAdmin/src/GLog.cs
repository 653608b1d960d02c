/*
 * Appends timestamped lines to Log\日志.txt under the application's base folder, encoded as GB2312.
 * A static lock makes writers in this process take turns, so their lines can't interleave. Each
 * call opens, writes and closes the file on its own. Append mode creates a missing file but not a
 * missing folder. Empty or null messages are ignored, and any exception is swallowed after closing
 * whatever was opened.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace ServerAdmin
{
    public class GLog
    {
        private static object _lock_log = new object();

        public static void WriteLog(string strLog)
        {
            if (string.IsNullOrEmpty(strLog))
            {
                return;
            }

            FileStream fs = null;
            StreamWriter m_streamWriter = null;
            lock (_lock_log)
            {
                try
                {
                    string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log", "日志.txt");
                    // A file whose attributes are anything other than exactly Normal, such as
                    // read-only, is reset so the append can open it.
                    if (File.Exists(path) && File.GetAttributes(path) != FileAttributes.Normal)
                    {
                        File.SetAttributes(path, FileAttributes.Normal);
                    }
                    fs = new FileStream(path, FileMode.Append, FileAccess.Write);
                    m_streamWriter = new StreamWriter(fs, Encoding.GetEncoding("GB2312"));
                    m_streamWriter.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "\t" + strLog);
                    m_streamWriter.Close();
                    fs.Close();
                }
                catch
                {
                    if (m_streamWriter != null)
                    {
                        m_streamWriter.Close();
                    }

                    if (fs != null)
                    {
                        fs.Close();
                    }
                }
            }
        }
    }
}
