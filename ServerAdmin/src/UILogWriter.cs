/*
 * Appends a formatted log entry, with optional exception details, to a per-day UTF-8 text file in
 * a UILog folder under the application base directory. A static lock serialises writers within the
 * process. Any I/O or formatting failure is caught and dropped, so a failed write does not reach
 * the caller.
 */
using System;
using System.Text;
using System.IO;

namespace ServerAdmin
{
    public class UILogWriter
    {
        #region lockFlag
        /// <summary>
        /// Shared by all callers, so two threads in the process cannot interleave entries in the
        /// same file.
        /// </summary>
        private static object lockFlag = new object();
        #endregion

        public static void WriteLog(string msg,DateTime time, Exception ex)
        {
            // Nothing is written when there is neither a message nor an exception. An exception
            // alone still produces an entry, with an empty content line.
            if (string.IsNullOrEmpty(msg)
                && ex == null)
                return;
            lock (lockFlag)
            {
                FileStream fs = null;
                try
                {
                    string filePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UILog");
                    if (!Directory.Exists(filePath))
                    {
                        Directory.CreateDirectory(filePath);
                    }
                    // The file name comes from the current date, while the entry's timestamp comes
                    // from the time argument. So an entry stamped with an earlier day but written
                    // now goes into today's file.
                    filePath = Path.Combine(filePath,
                        "FrmLog_" + DateTime.Now.ToString("yyyyMMdd") + ".txt");
                    if (!File.Exists(filePath))
                    {
                        fs = File.Create(filePath);
                    }
                    else
                    {
                        // Resets attributes such as read-only before opening the existing file for
                        // append.
                        File.SetAttributes(filePath, FileAttributes.Normal);
                        fs = File.Open(filePath, FileMode.Append);
                    }
                    if (fs != null)
                    {

                        StringBuilder log = new StringBuilder();

                        log.Append("时间:");
                        // The fff part adds milliseconds, separated from the seconds by a space.
                        log.AppendLine(time.ToString("yyyy-MM-dd HH:mm:ss fff"));
                        log.Append("内容:");
                        if (!string.IsNullOrEmpty(msg))
                        {
                            log.AppendLine(msg);
                        }
                        else
                        {
                            log.AppendLine("");
                        }
                        // Each exception field goes on its own labelled line, and the line is left
                        // empty when the value is missing.
                        if (ex != null)
                        {
                            log.Append("异常类型：");
                            log.AppendLine(ex.GetType().ToString());
                            log.Append("异常信息：");
                            if (string.IsNullOrEmpty(ex.Message))
                            {
                                log.AppendLine("");
                            }
                            else
                            {
                                log.AppendLine(ex.Message);
                            }
                            log.Append("异常方法：");
                            if (ex.TargetSite != null
                                && !string.IsNullOrEmpty(ex.TargetSite.Name))
                            {
                                log.AppendLine(ex.TargetSite.Name);
                            }
                            else
                            {
                                log.AppendLine("");
                            }
                            log.AppendLine("异常堆栈：");
                            if (string.IsNullOrEmpty(ex.StackTrace))
                            {
                                log.AppendLine("");
                            }
                            else
                            {
                                log.AppendLine(ex.StackTrace);
                            }
                            //内部异常信息
                            if (ex.InnerException != null)
                            {
                                // Only the first inner exception is logged; deeper exceptions in
                                // its chain are not walked.
                                log.Append("\r\nInnerException异常信息：");
                                if (string.IsNullOrEmpty(ex.InnerException.Message))
                                {
                                    log.AppendLine("");
                                }
                                else
                                {
                                    log.AppendLine(ex.InnerException.Message);
                                }
                                log.Append("InnerException异常方法：");
                                if (ex.InnerException.TargetSite != null
                                    && !string.IsNullOrEmpty(ex.InnerException.TargetSite.Name))
                                {
                                    log.AppendLine(ex.InnerException.TargetSite.Name);
                                }
                                else
                                {
                                    log.AppendLine("");
                                }
                                log.AppendLine("InnerException异常堆栈：");
                                if (string.IsNullOrEmpty(ex.InnerException.StackTrace))
                                {
                                    log.AppendLine("");
                                }
                                else
                                {
                                    log.AppendLine(ex.InnerException.StackTrace);
                                }
                            }
                        }
                        // A dashed line followed by a blank line separates entries in the file.
                        log.AppendLine("------\r\n");

                        // Encoding.UTF8.GetBytes emits no byte-order mark, so appended entries add
                        // no BOM bytes in the middle of the file.
                        byte[] buf = UTF8Encoding.UTF8.GetBytes(log.ToString());
                        fs.Write(buf, 0, buf.Length);
                        fs.Flush();
                    }
                }
                catch
                {

                }
                finally
                {
                    // Closing is wrapped in its own try so that a failure there does not escape
                    // the finally block.
                    try
                    {
                        if (fs != null)
                        {
                            fs.Close();
                            fs.Dispose();
                        }

                    }
                    catch { }
                }
            }
        }
    }
}
