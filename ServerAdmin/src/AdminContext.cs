/*
 * Keeps shared admin-tool settings and the helpers that manage per-port instances of a Windows
 * service backed by a SQL Server database. An XML file under WorkPath holds one Info element per
 * instance: InitXmlConfigValue creates it, ReadXmlConfigData loads it into AppConfig, and
 * SaveXmlConfigData rewrites it, with the database user and password passed through DESEncrypt and
 * DESDecrypt. installService copies the Server folder into a folder for the port, runs Server.exe
 * to register the service, writes settings into the service's registry key, adds firewall rules
 * through FirewallManager and starts the service. upgradeService repeats the copy and the start,
 * reporting progress to a BackgroundWorker. ServiceController wrappers, parse helpers,
 * connection-string builders and version checks support these steps.
 */
using Server.Common;
using Server.PetaPoco;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.ServiceProcess;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;

namespace ServerAdmin
{
    /// <summary>
    /// Static holder, so WorkPath and the lists are shared by every caller in the process and must
    /// be set before the path-based methods run.
    /// </summary>
    public static class AdminContext
    {
        public static readonly string AppName = "思迅零售系统";

        public static string AppVersion = "2019.10.29";

        /// <summary>
        /// 调制模式，被Admin使用
        /// </summary>
        public static bool IsDebug = false;

        /// <summary>
        /// 当前工作目录
        /// </summary>
        public static string WorkPath = string.Empty;

        /// <summary>
        /// 服务名称
        /// </summary>
        public static readonly string WcfServerName = "MicrPOS";

        /// <summary>
        /// 当前服务端XML配置
        /// </summary>
        public static readonly string XmlFileName = "Server.exe.xml";

        /// <summary>
        /// 当前编译的产品信息集合
        /// </summary>
        public static List<ProductInfo> ListProductInfo = new List<ProductInfo>();

        /// <summary>
        /// 当前机型支持的设备类型
        /// </summary>
        public static List<DeviceInfo> ListDeviceInfo = new List<DeviceInfo>();


        public static enumProductVersion CurrentProductVer = enumProductVersion.fnb;

        /// <summary>
        /// Reads an attribute by name and returns an empty string when the node lacks it, where
        /// direct indexing would return null.
        /// </summary>
        private static string GetXmlNodeAttributesValue(XmlNode node, string attributes)
        {
            string result = string.Empty;
            if (node.Attributes[attributes] != null)
            {
                result = node.Attributes[attributes].Value;
            }
            return result;
        }

        /// <summary>
        /// The attribute is created by the owning document, because XmlAttributeCollection accepts
        /// only attributes that belong to the node's own document; appending a name that is already
        /// present replaces the earlier attribute.
        /// </summary>
        private static void AddXmlNodeAttributes(XmlDocument xmlDoc, XmlNode node, string attName, string attValue)
        {
            XmlAttribute attri = xmlDoc.CreateAttribute(attName);
            attri.Value = attValue;
            node.Attributes.Append(attri);
        }

        /// <summary>
        /// 初始化XML配置
        /// </summary>
        public static void InitXmlConfigValue()
        {
            // With an empty WorkPath, Path.Combine yields the bare file name, which then resolves
            // against the process's current directory.
            string filepath = Path.Combine(WorkPath, XmlFileName);
            // A file that already exists is left as it is, even when it lacks the AppSetting or
            // WcfServices nodes; only a missing file gets the empty skeleton.
            if (!File.Exists(filepath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                xmlDoc.AppendChild(xmldecl);

                XmlNode root = xmlDoc.CreateElement("AppSetting");
                xmlDoc.AppendChild(root);

                XmlNode parent = xmlDoc.CreateElement("WcfServices");
                root.AppendChild(parent);

                xmlDoc.Save(filepath);
            }
        }

        /// <summary>
        /// 读配置
        /// </summary>
        /// <returns>读取配置信息</returns>
        public static AppConfig ReadXmlConfigData()
        {
            // The list starts empty, so callers get a non-null, possibly empty, list when the file
            // or its nodes are missing.
            AppConfig config = new AppConfig { WcfServices = new List<WcfServerInfo>() };
            string filepath = Path.Combine(WorkPath, XmlFileName);
            if (File.Exists(filepath))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.Load(filepath);
                XmlNode root = xmlDoc.SelectSingleNode("AppSetting");
                if (root != null)
                {
                    XmlNode parent = root.SelectSingleNode("WcfServices");
                    if (parent != null)
                    {
                        // Each of the nine named attributes must be present, because the indexer
                        // returns null for a missing one and reading .Value on it throws.
                        XmlNodeList list = parent.SelectNodes("Info");
                        foreach (XmlNode info in list)
                        {
                            WcfServerInfo wcf = new WcfServerInfo();
                            wcf.AppCode = info.Attributes["AppCode"].Value.Trim();
                            wcf.WcfPort = info.Attributes["WcfPort"].Value.Trim();
                            wcf.DbServerName = info.Attributes["DbServerName"].Value.Trim();
                            wcf.DbServerPort = info.Attributes["DbServerPort"].Value.Trim();
                            wcf.DbName = info.Attributes["DbName"].Value.Trim();
                            wcf.DbUser = info.Attributes["DbUser"].Value.Trim();
                            wcf.DbPass = info.Attributes["DbPass"].Value.Trim();
                            wcf.Memo = info.Attributes["Memo"].Value.Trim();
                            wcf.Status = info.Attributes["Status"].Value.Trim();
                            // Nine attributes marks an entry written without DeviceType, which
                            // gets "0"; entries from SaveXmlConfigData carry ten attributes and
                            // take the else branch.
                            if (info.Attributes.Count == 9)
                            {
                                wcf.DeviceType = "0";//兼容旧版，默认0，餐饮
                            }
                            else
                            {
                                wcf.DeviceType = info.Attributes["DeviceType"].Value.Trim();//兼容旧版，默认0，餐饮
                            }
                            // First occurrence wins: an entry is dropped when an earlier kept one
                            // has the same WcfPort, or the same DbName ignoring case and the same
                            // DeviceType. Example: (8080, DB1, 0) is kept, then (8081, db1, 0) is
                            // dropped, while (8081, db1, 1) is kept.
                            WcfServerInfo old = config.WcfServices.Find(p => p.WcfPort == wcf.WcfPort || ((p.DbName.ToUpper() == wcf.DbName.ToUpper()) && p.DeviceType == wcf.DeviceType));
                            if (old == null)
                            {
                                // Only kept entries are decrypted; a value that fails to decrypt
                                // becomes an empty string rather than throwing, because DESDecrypt
                                // returns "" on error.
                                wcf.DbUser = DESDecrypt(wcf.DbUser);
                                wcf.DbPass = DESDecrypt(wcf.DbPass);
                                config.WcfServices.Add(wcf);
                            }
                        }
                    }
                }
            }
            return config;
        }

        /// <summary>
        /// 写配置
        /// </summary>
        /// <param name="config">AppConfig</param>
        /// <returns>处理结果</returns>
        public static bool SaveXmlConfigData(AppConfig config)
        {
            string filepath = Path.Combine(WorkPath, XmlFileName);
            // Creating the skeleton first means Load finds a file even on first use.
            if (!File.Exists(filepath))
            {
                InitXmlConfigValue();
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(filepath);
            XmlNode root = xmlDoc.SelectSingleNode("AppSetting");
            // An existing file without the expected nodes makes the method return false before
            // anything is written.
            if (root == null)
            {
                return false;
            }
            XmlNode parent = root.SelectSingleNode("WcfServices");
            if (parent == null)
            {
                return false;
            }
            XmlNodeList list = parent.SelectNodes("Info");
            foreach (XmlNode xn in list)
            {
                parent.RemoveChild(xn);
            }
            foreach (WcfServerInfo wcf in config.WcfServices)
            {
                // Null fields are written as empty strings and a null DeviceType as "0"; DbUser
                // and DbPass are encrypted here, so the in-memory objects stay in clear text and
                // ReadXmlConfigData reverses this on load.
                XmlElement newel = xmlDoc.CreateElement("Info");
                AddXmlNodeAttributes(xmlDoc, newel, "AppCode", wcf.AppCode == null ? string.Empty : wcf.AppCode);
                AddXmlNodeAttributes(xmlDoc, newel, "WcfPort", wcf.WcfPort == null ? string.Empty : wcf.WcfPort);
                AddXmlNodeAttributes(xmlDoc, newel, "DbServerName", wcf.DbServerName == null ? string.Empty : wcf.DbServerName);
                AddXmlNodeAttributes(xmlDoc, newel, "DbServerPort", wcf.DbServerPort == null ? string.Empty : wcf.DbServerPort);
                AddXmlNodeAttributes(xmlDoc, newel, "DbName", wcf.DbName == null ? string.Empty : wcf.DbName);
                AddXmlNodeAttributes(xmlDoc, newel, "DbUser", wcf.DbUser == null ? string.Empty : DESEncrypt(wcf.DbUser));
                AddXmlNodeAttributes(xmlDoc, newel, "DbPass", wcf.DbPass == null ? string.Empty : DESEncrypt(wcf.DbPass));
                AddXmlNodeAttributes(xmlDoc, newel, "Memo", wcf.Memo == null ? string.Empty : wcf.Memo);
                AddXmlNodeAttributes(xmlDoc, newel, "Status", wcf.Status == null ? string.Empty : wcf.Status);
                AddXmlNodeAttributes(xmlDoc, newel, "DeviceType", wcf.DeviceType == null ? "0" : wcf.DeviceType);
                parent.AppendChild(newel);
            }
            xmlDoc.Save(filepath);
            return true;
        }

        /// <summary>
        /// 字符解析
        /// </summary>
        public static decimal DecParse(string str)
        {
            // decimal.TryParse sets the out value to 0 on failure and uses the current culture, so
            // "abc" gives 0, and "1.5" gives 1.5 only where "." is the decimal separator.
            decimal re = 0M;
            decimal.TryParse(str, out re);
            return re;
        }

        /// <summary>
        /// 长整形解析
        /// </summary>
        public static long LongParse(string str)
        {
            // Text that is not a number, or that overflows long, yields 0.
            long re = 0;
            long.TryParse(str, out re);
            return re;
        }

        /// <summary>
        /// 整形解析
        /// </summary>
        public static int IntParse(string str)
        {
            // Out-of-range text such as "2147483648" fails TryParse and yields 0, as does null.
            int re = 0;
            int.TryParse(str, out re);
            return re;
        }

        /// <summary>
        /// 布尔解析
        /// </summary>
        public static bool BoolParse(string str)
        {
            // Only "true" or "false" in any letter case, with surrounding spaces allowed, parse;
            // "1", "yes" and null all yield false.
            bool re = false;
            bool.TryParse(str, out re);
            return re;
        }

        #region  加密、解密程序

        #region 加密程序
        //加密是公用的
        public static string DESEncrypt(string originalValue)
        {
            // Empty or null input short-circuits to "" without touching the cipher; otherwise the
            // built-in key constant is used, and DESDecrypt must use the same one to read the
            // result back.
            if (string.IsNullOrEmpty(originalValue))
                return "";
            return DESEncrypt(originalValue, "<DES_KEY>");
        }
        #endregion

        #region 解密程序
        /// <summary>
        /// Mirrors the one-argument DESEncrypt: empty input gives "", and anything else is
        /// decrypted with the same built-in key constant.
        /// </summary>
        public static string DESDecrypt(string encryptedValue)
        {
            if (string.IsNullOrEmpty(encryptedValue))
                return "";
            return DESDecrypt(encryptedValue, "<DES_KEY>");
        }

        #endregion
        /// <summary>
        /// DES加密字符串
        /// </summary>
        /// <param name="originalValue">待加密的字符串</param>
        /// <param name="key">加密密钥,要求为8位</param>
        /// <returns>加密成功返回加密后的字符串，失败返回空串</returns>
        public static string DESEncrypt(string originalValue, string key)
        {
            try
            {
                // The key is padded with "12345678" and cut to 8 characters, and the IV is taken
                // from the padded key, so both get the same 8 characters. Example: key "abc"
                // becomes "abc12345678", then key and IV are both "abc12345". Non-ASCII characters
                // make the UTF-8 form longer than the 8 bytes DES needs, the Key setter throws,
                // and the method returns "".
                key += "12345678";
                string IV = key + "12345678";
                key = key.Substring(0, 8);
                IV = IV.Substring(0, 8);

                //创建DES加密协议类
                SymmetricAlgorithm mobjDESCrypto = new DESCryptoServiceProvider();
                //设置加密密钥，密钥要求是8位
                mobjDESCrypto.Key = Encoding.UTF8.GetBytes(key);
                //设置加密向量，要求是8位
                mobjDESCrypto.IV = Encoding.UTF8.GetBytes(IV);
                //创建des加密实例
                ICryptoTransform ct = mobjDESCrypto.CreateEncryptor();
                //创建源流，从字符串加密
                byte[] byt = Encoding.UTF8.GetBytes(originalValue);
                // In Write mode the CryptoStream pushes ciphertext into ms, and FlushFinalBlock
                // adds the default PKCS7 padding up to whole 8-byte blocks. Example: 5 input bytes
                // give 8 cipher bytes and 12 Base64 characters.
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(byt, 0, byt.Length);
                cs.FlushFinalBlock();
                cs.Close();
                //返回加密后的字符串
                return Convert.ToBase64String(ms.ToArray());
            }
            catch { }
            // Every exception ends here, so callers cannot tell a failed encryption from an empty
            // input.
            return "";
        }

        /// <summary>
        /// DES解密字符串
        /// </summary>
        /// <param name="encryptedValue">待解密的字符串</param>
        /// <param name="key">解密密钥,要求为8位,和加密密钥相同</param>
        /// <returns>解密成功返回解密后的字符串，失败返回空串</returns>
        public static string DESDecrypt(string encryptedValue, string key)
        {
            // Uses the same key and IV derivation as DESEncrypt; decryption only succeeds when
            // both sides pass the same key string.
            try
            {
                key += "12345678";
                string IV = key + "12345678";
                key = key.Substring(0, 8);
                IV = IV.Substring(0, 8);
                SymmetricAlgorithm mobjDESCrypto = new DESCryptoServiceProvider();
                mobjDESCrypto.Key = Encoding.UTF8.GetBytes(key);
                mobjDESCrypto.IV = Encoding.UTF8.GetBytes(IV);
                ICryptoTransform ct = mobjDESCrypto.CreateDecryptor();
                // Text that is not Base64 throws FormatException here, and a wrong key usually
                // fails in FlushFinalBlock on bad padding; both are caught and give "".
                byte[] byt = Convert.FromBase64String(encryptedValue);
                MemoryStream ms = new MemoryStream();
                CryptoStream cs = new CryptoStream(ms, ct, CryptoStreamMode.Write);
                cs.Write(byt, 0, byt.Length);
                cs.FlushFinalBlock();
                cs.Close();
                return Encoding.UTF8.GetString(ms.ToArray());
            }
            catch { }
            return "";
        }

        #endregion

        /// <summary>
        /// 获取数据库连接
        /// </summary>
        public static string GetConnectString(WcfServerInfo _wcfServerInfo)
        {
            // Passes the instance's stored fields with a fixed application id; DbUser and DbPass
            // must already be decrypted, as ReadXmlConfigData leaves them.
            return GetConnectString("micrposServer", _wcfServerInfo.DbServerName, _wcfServerInfo.DbServerPort,
                _wcfServerInfo.DbUser, _wcfServerInfo.DbPass, _wcfServerInfo.DbName);
        }

        /// <summary>
        /// 获取当前连接
        /// </summary>
        public static string GetConnectString(string AppId, string ServerName, string ServerPort, string dbUser, string dbPass, string dbName)
        {
            // A non-default port is appended as "host,port", the SQL Server form; an empty port or
            // "1433" leaves the host alone. Example: ("db", "1500") gives "db,1500", while ("db",
            // "1433") gives "db".
            if (!string.IsNullOrEmpty(ServerPort) && ServerPort != "1433")
            {
                ServerName = ServerName + "," + ServerPort;
            }
            // The password is quoted where it holds characters such as ; or =.
            StringBuilder password = new StringBuilder();
            System.Data.Common.DbConnectionStringBuilder.AppendKeyValuePair(password, "Password", dbPass);
            // Apart from the password, the values are inserted as they are; the timeout is 20
            // seconds and the workstation id is this machine's host name.
            string connectionStr = string.Format("Data Source={0};Initial Catalog={1};User ID={2};{3};Connect Timeout=20;Application Name={4};Workstation ID={5}", ServerName, dbName, dbUser, password, AppId, Dns.GetHostName());
            return connectionStr;
        }

        /// <summary>
        /// 获取当前连接
        /// </summary>
        public static Database GetConnect(WcfServerInfo _wcfServerInfo)
        {
            // Builds a PetaPoco Database on the connection string with the SqlClient provider
            // name.
            return new Database(GetConnectString(_wcfServerInfo), "System.Data.SqlClient");
        }

        /// <summary>
        /// 是否存在指定服务
        /// </summary>
        public static bool ServiceIsExisted(string serviceName)
        {
            // Compares ServiceName exactly, including letter case.
            ServiceController[] services = ServiceController.GetServices();
            var service = services.Any(s => s.ServiceName == serviceName);
            return service;
        }

        /// <summary>
        /// 启动服务（保存服务启动记录）
        /// </summary>
        public static bool ServiceStart(string serviceName, WcfServerInfo wcfInfo)
        {
            ServiceController sc = new ServiceController(serviceName);
            // Starts the service only when it is neither Running nor StartPending, so it returns
            // false when the service is already running. If Running is not reached within 30
            // seconds, WaitForStatus throws System.ServiceProcess.TimeoutException to the caller.
            if (sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
            {
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    // A failing start log is swallowed, so a logging error does not turn a
                    // successful start into false.
                    try
                    {
                        Gfunc.SaveServerStartLog(wcfInfo);
                    }
                    catch (Exception)
                    {
                    }
                    sc.Close();
                    return true;
                }
            }
            sc.Close();
            return false;
        }

        /// <summary>
        /// 启动服务（不保存服务启动记录）
        /// </summary>
        public static bool ServiceStart(string serviceName, BackgroundWorker worker)
        {
            // Progress 65 and 70 follow the 50 to 60 that upgradeService reports before calling
            // this overload.
            worker.ReportProgress(65, "  正在检测服务运行状态...\r\n");
            ServiceController sc = new ServiceController(serviceName);
            if (sc.Status != ServiceControllerStatus.Running && sc.Status != ServiceControllerStatus.StartPending)
            {
                worker.ReportProgress(70, "  正在启动服务...\r\n");
                sc.Start();
                sc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(30));
                if (sc.Status == ServiceControllerStatus.Running)
                {
                    sc.Close();
                    return true;
                }
            }
            sc.Close();
            return false;
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public static bool ServiceStop(string serviceName)
        {
            ServiceController sc = new ServiceController(serviceName);
            // Only a Running service is stopped; the result is true also when the service was
            // already Stopped, and false for states such as Paused or StartPending.
            if (sc.Status == ServiceControllerStatus.Running)
            {
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
            }
            var isStop = sc.Status == ServiceControllerStatus.Stopped;
            sc.Close();
            return isStop;
        }

        /// <summary>
        /// 停止服务
        /// </summary>
        public static bool ServiceStop(string serviceName, BackgroundWorker worker)
        {
            // Reports progress 15 to 35, the range before upgradeService's 50 to 60; the stop
            // steps and the 30-second wait match the overload without a worker.
            worker.ReportProgress(15, "  正在重新初始化当前服务...\r\n");
            ServiceController sc = new ServiceController(serviceName);
            worker.ReportProgress(20, "  正在检查当前服务运行状态...\r\n");
            if (sc.Status == ServiceControllerStatus.Running)
            {
                worker.ReportProgress(25, "  正在停止当前服务及关联服务...\r\n");
                sc.Stop();
                sc.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(30));
                worker.ReportProgress(30, "  当前服务及关联服务已停止...\r\n");
            }
            worker.ReportProgress(35, "  正在断开当前服务连接...\r\n");
            sc.Close();
            var isStop = sc.Status == ServiceControllerStatus.Stopped;
            return isStop;
        }

        /// <summary>
        /// 判断是否正在运行
        /// </summary>
        public static bool ServiceIsRunning(string serviceName)
        {
            // The constructor does not check that the service exists; reading Status for a missing
            // service throws InvalidOperationException, which ServiceIsExisted can rule out first.
            ServiceController sc = new ServiceController(serviceName);
            var isRunning = sc.Status == ServiceControllerStatus.Running;
            sc.Close();
            return isRunning;
        }

        /// <summary>
        /// 卸载服务
        /// </summary>
        public static void UninstallService(string serviceName)
        {
            try
            {
                // The name may hold only letters, digits, underscores and hyphens before it goes
                // into the command line; null or empty names skip the check. Any failure, the
                // ArgumentException included, is rethrown as a plain Exception with a prefixed
                // message.
                if (!string.IsNullOrEmpty(serviceName) && !Regex.IsMatch(serviceName, @"^[\w\-]+$"))
                {
                    throw new ArgumentException("服务名称无效");
                }
                SIRunEXE.RunCmd("sc delete " + serviceName);
            }
            catch (Exception ex)
            {
                throw new Exception("卸载服务失败:" + ex.Message);
            }
        }

        /// <summary>
        /// 安装服务
        /// </summary>
        public static void installService(string DbHost, WcfServerInfo wcfInfo)
        {
            // The service name is WcfServerName, an underscore and the trimmed port, so a port of
            // " 8090 " ends the name in "_8090"; the same name is built in upgradeService and
            // written into the registry path.
            string serviceName = WcfServerName + "_" + wcfInfo.WcfPort.Trim();

            string wcfpath = Path.Combine(WorkPath, serviceName);
            if (!Directory.Exists(wcfpath))
            {
                Directory.CreateDirectory(wcfpath);
            }
            string copypath = Path.Combine(WorkPath, "Server");
            // The per-port folder gets a copy of WorkPath\Server that overwrites files of the same
            // name; files present only in the destination remain.
            DirectoryCopy(copypath, wcfpath);

            string execpath = Path.Combine(wcfpath, "Server.exe");
            if (!File.Exists(execpath))
            {
                throw new ApplicationException("未找到文件:" + execpath);
            }
            string displayname = serviceName;
            // Double quotes are removed because desc is placed inside quotes in the argument
            // string, where a quote from DbName or Memo would break the argument.
            string desc = (AppName + ",数据库[" + wcfInfo.DbName.Trim() + "][" + wcfInfo.Memo + "]").Replace("\"", string.Empty);
            string cmdargs = string.Format("name=\"{0}\" displayname=\"{1}\" desc=\"{2}\" port=\"{3}\"", serviceName, displayname, desc, wcfInfo.WcfPort);
            Process p = new Process();
            p.StartInfo.FileName = execpath;
            p.StartInfo.Arguments = cmdargs;
            p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            p.StartInfo.RedirectStandardOutput = true;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.Verb = "runas";
            GLog.WriteLog("安装服务进程开始：#1");
            p.Start();
            GLog.WriteLog("安装服务进程等待关闭：#2");
            p.WaitForExit();
            GLog.WriteLog("安装服务进程已关闭：#3");
            GLog.WriteLog("安装服务进程是否已关闭：#4" + (p.HasExited ? "true" : "false"));
            // A non-zero exit code from Server.exe aborts the install before the registry, the
            // firewall or the start are touched.
            if (p.HasExited && p.ExitCode != 0)
            {
                throw new Exception(string.Format("服务安装失败.返回码:{0}", p.ExitCode.ToString()));
            }
            // Settings go under the service's own registry key; DbHost is the caller's argument,
            // not wcfInfo.DbServerName, and the credentials are encrypted with the same
            // one-argument DESEncrypt used for the XML file.
            string regpath = string.Format(@"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\{0}", serviceName);
            SIRegHelper.SetRegistryKey(regpath, "WcfPort", wcfInfo.WcfPort);
            SIRegHelper.SetRegistryKey(regpath, "AppCode", wcfInfo.AppCode);
            SIRegHelper.SetRegistryKey(regpath, "DeviceType", wcfInfo.DeviceType);
            SIRegHelper.SetRegistryKey(regpath, "DbHost", DbHost);
            SIRegHelper.SetRegistryKey(regpath, "DbName", wcfInfo.DbName);
            SIRegHelper.SetRegistryKey(regpath, "DbUser", AdminContext.DESEncrypt(wcfInfo.DbUser));
            SIRegHelper.SetRegistryKey(regpath, "DbPass", AdminContext.DESEncrypt(wcfInfo.DbPass));

            // Appends " svc=" and the service name to the registered ImagePath; for an ImagePath P
            // and name N it becomes "P svc=N". The value is then read back, and a missing "svc="
            // marker, including the case of no ImagePath at all, throws.
            string imagepath = SIRegHelper.GetRegistryKey(regpath, "ImagePath", string.Empty);
            if (!string.IsNullOrEmpty(imagepath))
            {
                imagepath = string.Format("{0} svc={1}", imagepath, serviceName);
                SIRegHelper.SetRegistryKey(regpath, "ImagePath", imagepath);
            }
            imagepath = SIRegHelper.GetRegistryKey(regpath, "ImagePath", string.Empty);
            if (imagepath.IndexOf("svc=") < 0)
            {
                throw new Exception("服务启动参数编辑失败");
            }
            // The firewall rule is named AppName followed by the port; the bool from ServiceStart
            // is not checked, so a service that is already running or fails to reach Running still
            // ends the install without an error.
            FirewallManager.AddExceptionByCom(AppName + wcfInfo.WcfPort.Trim(), wcfInfo.WcfPort.Trim());
            ServiceStart(serviceName, wcfInfo);
        }

        /// <summary>
        /// 复制文件
        /// </summary>
        /// <param name="src">源文件夹绝对路径</param>
        /// <param name="dest">目标文件夹绝对路径</param>
        public static void DirectoryCopy(string src, string dest)
        {
            // Copies depth-first, creating each subfolder in dest before recursing into it; dest
            // itself must already exist, which both callers ensure before calling.
            DirectoryInfo odir = new DirectoryInfo(src);
            DirectoryInfo[] dirs = odir.GetDirectories();
            string des = string.Empty;
            foreach (DirectoryInfo dri in dirs)
            {
                des = Path.Combine(dest, dri.Name);
                if (!Directory.Exists(des))
                {
                    Directory.CreateDirectory(des);
                }
                DirectoryCopy(dri.FullName, des);
            }
            FileInfo[] files = odir.GetFiles();
            foreach (FileInfo fi in files)
            {
                fi.CopyTo(Path.Combine(dest, fi.Name), true);
            }
        }

        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="src">源文件夹绝对路径</param>
        public static void DirectoryDelete(string src)
        {
            // Empties each subfolder before calling Delete on it, because DirectoryInfo.Delete
            // without the recursive flag needs an empty folder; src itself is emptied but not
            // removed.
            DirectoryInfo odir = new DirectoryInfo(src);
            DirectoryInfo[] dirs = odir.GetDirectories();
            foreach (DirectoryInfo dri in dirs)
            {
                DirectoryDelete(dri.FullName);
                dri.Delete();
            }
            FileInfo[] filList = odir.GetFiles();
            foreach (FileInfo fl in filList)
            {
                fl.Delete();
            }
        }

        /// <summary>
        /// 支持上传的视频或图片
        /// </summary>
        public static string VideoAndPicFormat
        {
            get
            {
                // File-dialog filter string made of description|pattern pairs: pictures and video
                // together, pictures only, and MP4 only.
                return "图片和视频(*.MP4;*.JPG;*.PNG;*.JPEG;*.BMP)|*.MP4;*.JPG;*.PNG;*.JPEG;*.BMP" +
                    "|图片(*.JPG;*.PNG;*.JPEG;*.BMP)|*.JPG;*.PNG;*.JPEG;*.BMP|视频(*.MP4)|*.MP4";
            }
        }

        /// <summary>
        /// 检查路径是否合法，即是否支持上传的视频或图片
        /// </summary>
        /// <param name="path">路径</param>
        public static bool CheckVideoOrPic(string path)
        {
            bool result = false;
            if (path != null && !string.IsNullOrEmpty(path.Trim()))
            {
                // The check ignores case and looks only at the end of the trimmed path, accepting
                // mp4, avi, wmv, jpg, jpeg, png and bmp. Example: "A.JPG " passes, while
                // "a.jpg.txt" fails.
                Regex reg = new Regex(@"\.(mp4|avi|wmv|jpg|jpeg|png|bmp)$");
                if (reg.IsMatch(path.ToLower().Trim()))
                {
                    result = true;
                }
            }
            return result;
        }

        /// <summary>
        /// 升级服务
        /// </summary>
        public static void upgradeService(WcfServerInfo wcfInfo, BackgroundWorker worker)
        {
            // Progress runs from 50 to 70 across this method and the ServiceStart overload; the
            // bool from ServiceStart is not checked, so a service that was already running is not
            // restarted.
            string serviceName = WcfServerName + "_" + wcfInfo.WcfPort.Trim();
            worker.ReportProgress(50, "  正在获取服务目录...\r\n");
            string wcfpath = Path.Combine(WorkPath, serviceName);
            if (!Directory.Exists(wcfpath))
            {
                Directory.CreateDirectory(wcfpath);
            }
            worker.ReportProgress(55, "  正在复制服务关联文件...\r\n");
            string copypath = Path.Combine(WorkPath, "Server");
            DirectoryCopy(copypath, wcfpath);
            worker.ReportProgress(60, "  正在重新启动服务...\r\n");
            ServiceStart(serviceName, worker);
        }

        /// <summary>
        /// 比较版本
        /// </summary>
        /// <param name="serverV">服务端版本</param>
        /// <param name="localV">本地版本</param>
        /// <returns>=true 需要升级;=false 不需要升级;</returns>
        public static bool CheckVersion(string serverV, string localV)
        {
            // Spaces are removed before the check, and an empty value on either side means no
            // upgrade; otherwise the result is true only when the server value, converted by
            // TryInt with 0 as the fallback, is greater than the local one.
            serverV = serverV.Replace(" ", string.Empty).Trim();
            localV = localV.Replace(" ", string.Empty).Trim();
            if (string.IsNullOrEmpty(serverV) || string.IsNullOrEmpty(localV))
            {
                return false;
            } if (serverV.TryInt(0) > localV.TryInt(0))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 取得本地文件版本
        /// </summary>
        /// <returns>本地文件版本</returns>
        public static string GetLocalVersion(string filePath)
        {
            // Returns the Comments field of the file's version resource, which a .NET assembly
            // fills from its AssemblyDescription attribute, not its FileVersion.
            FileVersionInfo info = FileVersionInfo.GetVersionInfo(filePath);
            return info.Comments;
        }

        /// <summary>
        /// 取得本地文件版本
        /// </summary>
        /// <returns>本地文件版本</returns>
        public static string GetLocalVersion()
        {
            // Reads the version from the executable that started the process.
            System.Reflection.Assembly currentAssembly = System.Reflection.Assembly.GetEntryAssembly();
            return GetLocalVersion(currentAssembly.Location);
        }

    }

    /// <summary>
    /// 支持多台wcf电脑服务器
    /// </summary>
    public class WcfServerInfo
    {
        /// <summary>
        /// Every field is a string, port and status included; DbUser and DbPass hold clear text in
        /// memory and are encrypted only when written to the XML file or the registry.
        /// </summary>
        public string AppCode { get; set; }
        public string WcfPort { get; set; }
        public string DbServerName { get; set; }
        public string DbServerPort { get; set; }
        public string DbName { get; set; }
        public string DbUser { get; set; }
        public string DbPass { get; set; }
        public string Memo { get; set; }
        public string Status { get; set; }
        public string DeviceType { get; set; }
    }

    /// <summary>
    /// 应用配置信息
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// ReadXmlConfigData always sets this list; an AppConfig built with new leaves it null, and
        /// SaveXmlConfigData would then throw on the foreach.
        /// </summary>
        public List<WcfServerInfo> WcfServices { get; set; }
    }

    /// <summary>
    /// 应用配置信息
    /// </summary>
    public class ProductInfo
    {
        public string AppCode { get; set; }
        public string AppName { get; set; }
    }

    /// <summary>
    /// 应用配置信息
    /// </summary>
    public class DeviceInfo
    {
        /// <summary>
        /// 机型(0:fnb;1:mall;2:metro)
        /// </summary>
        public string DeviceType { get { return _devicetype; } set { _devicetype = value; } }

        public string DeviceName { get; set; }

        /// <summary>
        /// Public backing field for DeviceType with a default of "0", so writing either the field
        /// or the property changes both.
        /// </summary>
        public string _devicetype = "0";
    }

    public class FirewallManager
    {
        /// <summary>
        /// COM ProgIDs of the Windows Firewall policy and rule objects, created through
        /// Type.GetTypeFromProgID and Activator.CreateInstance.
        /// </summary>
        private const string FwPolicy2 = "HNetCfg.FwPolicy2";
        private const string FwRule = "HNetCfg.FWRule";

        /// <summary>
        /// 是否存在入站规则
        /// </summary>
        /// <param name="appName">规则名称</param>
        public static bool InExceptionExists(string appName)
        {
            // Matches on rule name and inbound direction only; the port is not compared.
            Type tNetFwPolicy2 = Type.GetTypeFromProgID(FwPolicy2);

            NetFwTypeLib.INetFwPolicy2 fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);

            IEnumerable<NetFwTypeLib.INetFwRule> ruleCollection = fwPolicy2.Rules.OfType<NetFwTypeLib.INetFwRule>();

            return ruleCollection.Where(x => x.Name == appName && x.Direction == NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN).Any();
        }

        /// <summary>
        /// 是否存在出站规则
        /// </summary>
        /// <param name="appName">规则名称</param>
        public static bool OutExceptionExists(string appName)
        {
            // Same search as InExceptionExists, for outbound rules.
            Type tNetFwPolicy2 = Type.GetTypeFromProgID(FwPolicy2);

            NetFwTypeLib.INetFwPolicy2 fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);

            IEnumerable<NetFwTypeLib.INetFwRule> ruleCollection = fwPolicy2.Rules.OfType<NetFwTypeLib.INetFwRule>();

            return ruleCollection.Where(x => x.Name == appName && x.Direction == NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT).Any();
        }

        /// <summary>
        /// 添加防火墙规则
        /// </summary>
        /// <param name="appName">名称</param>
        /// <param name="port">端口</param>
        public static void AddExceptionByCom(string appName, string port)
        {
            // Adds TCP rules in both directions for the port, skipping each direction that already
            // has a rule of this name.
            AddRuleByCom(appName, port);
        }

        /// <summary>
        /// 删除防火墙规则
        /// </summary>
        /// <param name="appName">规则名称</param>
        /// <param name="port">端口</param>
        public static void RemoveExceptionByCom(string appName, string port)
        {
            RemoveRuleByCom(appName, port);
        }

        /// <summary>
        /// 添加防火墙规则
        /// </summary>
        /// <param name="appName">名称</param>
        /// <param name="port">端口</param>
        private static void AddRuleByCom(string appName, string port)
        {
            Type tNetFwPolicy2 = Type.GetTypeFromProgID(FwPolicy2);

            NetFwTypeLib.INetFwPolicy2 fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);

            Type tNetFwRule = Type.GetTypeFromProgID(FwRule);

            NetFwTypeLib.INetFwRule fwInBoundrule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(tNetFwRule);
            fwInBoundrule.Name = appName;
            fwInBoundrule.Direction = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_IN;
            fwInBoundrule.Enabled = true;
            // Protocol 6 is TCP, so these rules do not cover UDP traffic on the port.
            fwInBoundrule.Protocol = 6;
            fwInBoundrule.LocalPorts = port;

            // An inbound rule with the same name blocks the add even if it has another port.
            // Example: with a rule for 8080 already present, calling with port 8081 leaves only
            // the 8080 rule.
            if (!InExceptionExists(appName))
            {
                fwPolicy2.Rules.Add(fwInBoundrule);
            }

            NetFwTypeLib.INetFwRule fwOutRule = (NetFwTypeLib.INetFwRule)Activator.CreateInstance(tNetFwRule);
            fwOutRule.Name = appName;
            fwOutRule.Direction = NetFwTypeLib.NET_FW_RULE_DIRECTION_.NET_FW_RULE_DIR_OUT;
            fwOutRule.Enabled = true;
            fwOutRule.Protocol = 6;
            fwOutRule.LocalPorts = port;

            // Outbound has its own check, so a name with only an inbound rule still gets an
            // outbound rule added.
            if (!OutExceptionExists(appName))
            {
                fwPolicy2.Rules.Add(fwOutRule);
            }
        }

        /// <summary>
        /// 删除防火墙规则
        /// </summary>
        /// <param name="appName">规则名称</param>
        /// <param name="port">端口</param>
        private static void RemoveRuleByCom(string appName, string port)
        {
            Type tNetFwPolicy2 = Type.GetTypeFromProgID(FwPolicy2);
            NetFwTypeLib.INetFwPolicy2 fwPolicy2 = (NetFwTypeLib.INetFwPolicy2)Activator.CreateInstance(tNetFwPolicy2);
            IEnumerable<NetFwTypeLib.INetFwRule> ruleCollection = fwPolicy2.Rules.OfType<NetFwTypeLib.INetFwRule>();
            // Matches the exact LocalPorts string as well as the name; ToList takes a snapshot
            // first so the rule collection is not changed while it is being enumerated.
            foreach (var i in ruleCollection.Where(x => x.Name == appName && x.LocalPorts == port).ToList())
            {
                fwPolicy2.Rules.Remove(i.Name);
            }
        }
    }
}
