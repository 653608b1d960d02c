// Stand-in for the POS server (Server.exe): a console program that answers the admin program's
// calls over HTTP on 127.0.0.1:<port> (the first argument). Its dongle and registered devices
// are the data file given as the second argument (PosServerData.json beside it by default);
// RemoveDevice writes the change back. CheckRegInfo is a licence check and always refuses.
// As the service control manager's stand-in (stubs/ServiceProcess) sees services, it takes the
// forms installService and the service manager use: "name=<service> ... port=<port>" registers
// it (the service's key, its name, an ImagePath naming itself and the port) and exits;
// "svc=<service>" runs it as that service, on the key's port, recording its process id there.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using ServerAdmin;
using Server.Common;
using ServerAdmin.Model;

namespace PosServerStandIn
{
    [DataContract]
    public class PosServerData
    {
        [DataMember(Name = "dongle")]
        public PosLockInfo Dongle { get; set; }

        [DataMember(Name = "devices")]
        public List<PosDeviceInfo> Devices { get; set; }
    }

    public static class Program
    {
        private const string ServicesKey = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\services\";

        static void Main(string[] args)
        {
            Dictionary<string, string> named = args.Where(a => a.Contains("=")).ToDictionary(a => a.Substring(0, a.IndexOf('=')), a => a.Substring(a.IndexOf('=') + 1));
            string port = args[0];
            if (named.ContainsKey("name"))
            {
                string key = ServicesKey + named["name"];
                SIRegHelper.SetRegistryKey(key, "ServiceName", named["name"]);
                SIRegHelper.SetRegistryKey(key, "ImagePath", "\"" + Assembly.GetEntryAssembly().Location + "\"");
                SIRegHelper.SetRegistryKey(key, "WcfPort", named["port"]);
                return;
            }
            if (named.ContainsKey("svc"))
            {
                port = SIRegHelper.GetRegistryKey(ServicesKey + named["svc"], "WcfPort", string.Empty);
                SIRegHelper.SetRegistryKey(ServicesKey + named["svc"], "ProcessId", Process.GetCurrentProcess().Id.ToString());
            }
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PosServerData.json");
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("POS server stand-in on 127.0.0.1:" + port);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string body;
                using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                byte[] reply = Encoding.UTF8.GetBytes(ToJson(Answer(context.Request.Url.AbsolutePath, body, dataFile)));
                context.Response.ContentType = "application/json; charset=utf-8";
                context.Response.OutputStream.Write(reply, 0, reply.Length);
                context.Response.Close();
            }
        }

        public static Response<DefaultResponse> Answer(string path, string body, string dataFile)
        {
            PosServerData data = FromJson<PosServerData>(File.ReadAllText(dataFile));
            Response<DefaultResponse> response = new Response<DefaultResponse> { Code = Codes.SUCCESS, Data = new DefaultResponse() };
            switch (path)
            {
                case "/pos/test":
                    response.Message = "欢迎访问POS服务";
                    break;
                case "/pos/call/DeviceList":
                    response.Data.Temp = ToJson(data.Devices);
                    break;
                case "/pos/call/DongleInfo":
                    response.Data.Temp = data.Dongle.dongleId + "\t" + data.Dongle.serialNo;
                    break;
                case "/pos/call/RemoveDevice":
                    string deviceId = FromJson<Request<DefaultRequest>>(body).Data.Temp;
                    if (data.Devices.RemoveAll(d => d.deviceId == deviceId) == 0)
                    {
                        response.Code = Codes.FAILED;
                        response.Message = "设备不存在：" + deviceId;
                    }
                    File.WriteAllText(dataFile, ToJson(data));
                    break;
                case "/pos/call/CheckRegInfo":
                    response.Code = Codes.FAILED;
                    response.Message = "注册文件与加密锁不符";
                    break;
                default:
                    response.Code = Codes.FAILED;
                    response.Message = "未知调用：" + path;
                    break;
            }
            return response;
        }

        private static string ToJson(object value)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractJsonSerializer(value.GetType()).WriteObject(stream, value);
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        private static T FromJson<T>(string json)
        {
            using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(json)))
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
        }
    }
}
