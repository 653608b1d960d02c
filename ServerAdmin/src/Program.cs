/*
 * Starts the settings window for one configured WCF service after setting the work path, loading
 * the XML configuration and adding three device types by code and name. The service is chosen by
 * exact string match on the first argument against WcfPort, or is the first entry when there are
 * no arguments.
 */
using System;
using System.Windows.Forms;

namespace ServerAdmin
{
    static class Program
    {
        /// <summary>
        /// 打开指定端口（第一个参数，缺省为第一个）服务的设置窗口
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            AdminContext.WorkPath = AppDomain.CurrentDomain.BaseDirectory;
            AdminContext.InitXmlConfigValue();
            AppConfig config = AdminContext.ReadXmlConfigData();
            AdminContext.ListDeviceInfo.Add(new DeviceInfo { DeviceType = "0", DeviceName = "微POS" });
            AdminContext.ListDeviceInfo.Add(new DeviceInfo { DeviceType = "1", DeviceName = "海狮[立卧式触屏]" });
            AdminContext.ListDeviceInfo.Add(new DeviceInfo { DeviceType = "2", DeviceName = "店e宝" });

            // With no arguments the predicate is true for every entry, so Find returns the first;
            // with an argument, "8080" matches only a WcfPort of exactly "8080".
            WcfServerInfo info = config.WcfServices.Find(p => args.Length == 0 || p.WcfPort == args[0]);
            if (info == null)
            {
                MessageBox.Show("未找到服务配置：" + AdminContext.XmlFileName, AdminContext.AppName);
                return;
            }
            // The first argument is the server name and port joined by an underscore, such as
            // name_8080.
            Application.Run(new FormSetting(AdminContext.WcfServerName + "_" + info.WcfPort, info.WcfPort, info, config));
        }
    }
}
