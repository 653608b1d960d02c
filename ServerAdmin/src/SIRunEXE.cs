/*
 * Starts external programs and looks up running processes. Run launches a file with arguments and
 * turns a Win32Exception, such as an unknown file, into a plain Exception whose message embeds the
 * original. RunCmd types one command line into a hidden cmd.exe through redirected standard input
 * and blocks until the shell ends, rethrowing any failure. The process lookups wrap
 * Process.GetProcessesByName, which takes a name without the .exe extension.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace ServerAdmin
{
    public class SIRunEXE
    {
        [DllImport("runwait.dll")]
        public static extern uint RunWait(string command, uint style);

        #region 启动程序
        public static void Run(string filename, string args)
        {
            ProcessStartInfo jsi = new ProcessStartInfo(filename);
            jsi.Arguments = args;
            try
            {
                System.Diagnostics.Process.Start(jsi);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                throw new Exception(string.Format("系统找不到指定的程序文件。\r{0}", e));
            }
        }
        #endregion

        #region 执行CMD命令
        /// <summary>
        /// 执行命令行
        /// </summary>
        /// <param name="cmdStr">命令行文本指令</param>
        public static void RunCmd(string cmdStr)
        {
            ProcessStartInfo startInfo = new ProcessStartInfo();
            startInfo.FileName = "cmd.exe";
            startInfo.UseShellExecute = false;
            startInfo.RedirectStandardInput = true;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            startInfo.CreateNoWindow = true;

            try
            {
                Process p = System.Diagnostics.Process.Start(startInfo);
                p.StandardInput.WriteLine(cmdStr);
                // Sending exit makes cmd.exe quit after the command; without it the shell would
                // wait for more input and WaitForExit would not return.
                p.StandardInput.WriteLine("exit");
                // The redirected output is read and dropped, so a full pipe can't stop the shell.
                p.BeginOutputReadLine();
                p.BeginErrorReadLine();
                p.WaitForExit();
                p.Close();
            }
            catch (System.Exception ex)
            {
                throw ex;
            }

        }
        #endregion


        #region 进程操作
        /// <summary>
        /// 根据进程名称取进程
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        public static Process[] GetProcessesByName(string processName)
        {
            Process[] processes = Process.GetProcessesByName(processName);
            return processes;
        }

        /// <summary>
        /// 判断进程名称是否存在
        /// </summary>
        public static bool CheckExistByProcessName(string processName)
        {
            // True when at least one process with that name is running on this machine.
            if (GetProcessesByName(processName).Length > 0)
                return true;
            else
                return false;
        }
        #endregion
    }
}
