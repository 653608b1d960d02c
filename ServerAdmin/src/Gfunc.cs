/*
 * Shared static helpers: cutting strings by byte length, splitting out fields, and parsers that
 * fall back to zero or false. Others write JSON with readable dates, send HTTP POSTs, probe the
 * local service, draw QR code images and record start-ups in the database. CheckService and GetUrl
 * both send an empty POST through Post_Http to /pos/test. Each decodes the reply as a
 * Response<DefaultResponse> and looks for a welcome phrase in its Message to decide whether the
 * loopback address answers. ObjectToJsonString hands each date token to GetDatetimeString through
 * a regex. The class keeps no state between calls.
 */
using Server.PetaPoco;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ThoughtWorks.QRCode.Codec;

namespace ServerAdmin
{
    /// <summary>
    /// 公共函数类
    /// </summary>
    public class Gfunc
    {
        #region 系统时间结构体
        /// <summary>
        /// Field order and 16-bit widths follow the Win32 SYSTEMTIME layout, because SetLocalTime
        /// reads the struct by reference as raw memory; reordering or adding fields would set wrong
        /// clock values.
        /// </summary>
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMiliseconds;
        };
        #endregion

        #region 系统库函数
        /// <summary>
        /// Sets the machine's local date and time from sysTime; the Win32 call returns false on
        /// failure, for example without the privilege to change the clock.
        /// </summary>
        [DllImport("Kernel32.dll")]
        public static extern bool SetLocalTime(ref SystemTime sysTime);

        /// <summary>
        /// Pass the first element of each byte array; destLen goes in as the capacity of dest and
        /// comes back as the compressed length. A return of 0 means success. The lengths are zlib's
        /// uLong, passed as UIntPtr so that 32-bit and 64-bit processes both match it.
        /// </summary>
        [DllImport("zlibwapi.dll")]
        public static extern int compress(ref Byte dest, ref UIntPtr destLen,
            ref Byte source, UIntPtr sourceLen);
        #endregion

        #region 字符函数
        /// <summary>
        /// Cuts source to at most length bytes in Encoding.Default, returning "" for empty input or
        /// a non-positive length. Text whose byte count is below length comes back unchanged; at
        /// exactly length every byte is copied, so "abcd" with length 4 returns "abcd".
        /// </summary>
        public static string StringTruncate(string source, int length)
        {
            if ((string.IsNullOrEmpty(source)) || length <= 0)
                return "";
            int byteLen = System.Text.Encoding.Default.GetByteCount(source);
            if (byteLen < length)
                return source;
            // The byte count check above guarantees tm holds at least length bytes, so copying the
            // first length bytes can't run past its end.
            byte[] bt = new byte[length];
            byte[] tm = System.Text.Encoding.Default.GetBytes(source);
            Array.Copy(tm, bt, length);
            // A final byte above 127 that doesn't decode back to itself is half of a double-byte
            // character, so it is zeroed rather than decoded alone.
            if (bt[length - 1] > 127 && !Encoding.Default.GetBytes(Encoding.Default.GetString(bt)).SequenceEqual(bt))
                bt[length - 1] = 0x00;
            // A zeroed final byte decodes to a NUL character, which stays at the end of the
            // returned string.
            return System.Text.Encoding.Default.GetString(bt);
        }

        /// <summary>
        /// Returns the field numbered index, counting from 1, of source cut at each occurrence of
        /// split, or "" when there is no such field. Trace with "a,b,,c" and ",": index 1 gives
        /// "a", index 3 falls between adjacent commas and gives "", index 4 is the tail "c", and
        /// index 0 or 5 gives "". source must not be null.
        /// </summary>
        public static string SubStr(string source, string split, int index)
        {
            string result ="";
            int spliteIndex = 0;
            int startIndex = -1;
            int i = 0;
            
            while (true)
            {
                // Searching from one past the previous match counts each occurrence once; i holds
                // the number of separators found so far.
                spliteIndex = source.IndexOf(split, spliteIndex);
                if (spliteIndex < 0)
                    break;
                i++;
                if (index == i)
                {
                    if (startIndex + 1 == spliteIndex)
                        return "";
                    else
                        return source.Substring(startIndex + 1, spliteIndex - (startIndex + 1));
                }
                startIndex = spliteIndex;
                spliteIndex++;
            }
            // Once no separator remains, the text after the last one counts as the next field;
            // with no separator at all, index 1 returns the whole string.
            i++;
            if (index == i)
            {
                spliteIndex = source.Length;
                if (startIndex + 1 == spliteIndex)
                    return "";
                else
                    return source.Substring(startIndex + 1, spliteIndex - (startIndex + 1));
            }
            return result;
        }

        /// <summary>
        /// TryParse sets result to zero when parsing fails, so null, empty, malformed or
        /// out-of-range text all yield 0; decimal parsing follows the current culture.
        /// </summary>
        public static decimal DecParse(string str)
        {
            decimal result = 0;
            decimal.TryParse(str, out result);
            return result;
        }

        public static long LongParse(string str)
        {
            long result = 0;
            long.TryParse(str, out result);
            return result;
        }

        /// <summary>
        /// Same fallback: "12x" or "3000000000", which is beyond int range, returns 0 instead of
        /// throwing.
        /// </summary>
        public static int IntParse(string str)
        {
            int result = 0;
            int.TryParse(str, out result);
            return result;
        }

        /// <summary>
        /// bool.TryParse accepts only "True" or "False", ignoring case and surrounding white space,
        /// so "1" or "yes" returns false.
        /// </summary>
        public static bool BoolParse(string str)
        {
            bool result = false;
            bool.TryParse(str, out result);
            return result;
        }

        #endregion

        #region 网络函数
        /// <summary>
        /// Serializes obj with a DataContractJsonSerializer built for its runtime type, so obj must
        /// not be null. Every matching date token in the JSON is then rewritten as plain text.
        /// </summary>
        public static string ObjectToJsonString(object obj)
        {
            DataContractJsonSerializer json = new DataContractJsonSerializer(obj.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                json.WriteObject(stream, obj);
                stream.Flush();
                // The whole buffer is decoded as UTF-8, the encoding DataContractJsonSerializer
                // writes by default.
                string result = Encoding.UTF8.GetString(stream.ToArray(), 0, (int)stream.Length);

                MatchEvaluator evaluator = new MatchEvaluator(GetDatetimeString);
                // The serializer writes DateTime values as \/Date(milliseconds)\/ with the slashes
                // escaped; the pattern matches that literal text only when the parentheses hold
                // digits alone.
                string pattern = @"\\/Date\(\d+\)\\/";
                Regex regex = new Regex(pattern);
                result = regex.Replace(result, evaluator);
                return result;
            }
        }
        /// <summary>
        /// Turns one matched token into "yyyy-MM-dd HH:mm:ss" by adding its milliseconds to
        /// 1970-01-01, with no time zone conversion; for example \/Date(86400000)\/ becomes
        /// 1970-01-02 00:00:00. The JSON quotes lie outside the match, so the value stays a JSON
        /// string.
        /// </summary>
        private static string GetDatetimeString(Match m)
        {
            string result = "";
            try
            {
                string tm = m.Groups[0].Value;
                tm = tm.Replace("\\/Date(", "");
                tm = tm.Replace(")\\/", "");

                DateTime dtFrom = new DateTime(1970, 1, 1);
                dtFrom = dtFrom.AddMilliseconds(long.Parse(tm));
                result = dtFrom.ToString("yyyy-MM-dd HH:mm:ss");
            }
            catch { }

            // When the number doesn't parse or the date is out of range, result stays "" and the
            // token is replaced by empty text.
            return result;
        }

        /// <summary>
        /// Sends postData as a UTF-8 JSON body and returns the whole response body as bytes. Any
        /// failure returns an empty array, including connection errors and HTTP error statuses that
        /// make GetResponse throw, and callers treat that the same as an empty reply.
        /// </summary>
        public static byte[] Post_Http(string url, string postData)
        {
            try
            {
                //创建请求
                Encoding encoding = Encoding.GetEncoding("UTF-8");
                byte[] requestData = encoding.GetBytes(postData);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                request.ContentType = "application/json";
                // ContentLength is set before the request stream is opened, because HttpWebRequest
                // sends the headers once the body is written.
                request.ContentLength = requestData.Length;

                Stream stream = request.GetRequestStream();
                stream.Write(requestData, 0, requestData.Length);
                stream.Close();

                //发出请求
                using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                using (MemoryStream memStream = new MemoryStream())
                {
                    //分次读取返回值（因为数据量会如果大的话可能一次读不完，需要分次读取）
                    byte[] buffer = new byte[1024];
                    int bytesRead = 0;
                    // 读取块. 
                    while ((bytesRead = responseStream.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // 写入块. 
                        memStream.Write(buffer, 0, bytesRead);
                    }

                    return memStream.ToArray();
                }

            }
            catch
            {
            }

            return new byte[0];
        }
        /// <summary>
        /// 检测WCF服务能否正常访问
        /// </summary>
        /// <param name="WcfPort"></param>
        /// <returns></returns>
        public static bool CheckService(string WcfPort)
        {
            // Tries the loopback address first and falls back to localhost only when that reply is
            // empty. It returns true only when the reply decodes as a Response<DefaultResponse>
            // whose Message contains the welcome phrase. A non-empty reply without the phrase, bad
            // JSON, or a null Message, which throws inside the try, gives false.
            try
            {
                string http = "http://";
                string url = http + @"127.0.0.1:" + WcfPort + "/pos/test";
                byte[] r = Gfunc.Post_Http(url, "");
                string qr = System.Text.Encoding.UTF8.GetString(r);
                // An empty string here means Post_Http failed or the service sent no body; the
                // second test repeats what IsNullOrEmpty already covers.
                if (string.IsNullOrEmpty(qr) || qr == "")
                {
                    url = http + @"localhost:" + WcfPort + "/pos/test";
                    r = Gfunc.Post_Http(url, "");
                    qr = System.Text.Encoding.UTF8.GetString(r);

                    if (string.IsNullOrEmpty(qr) || qr == "")
                    {
                        return false;
                    }
                }
                //检验返回数据是否正确
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));

                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(qr));
                object obj = ser.ReadObject(ms);
                Response<DefaultResponse> item = (Response<DefaultResponse>)obj;
                if (item.Message.Contains("欢迎访问"))
                {
                    return true;
                }

            }
            catch 
            { }

            return false;
        }

        /// <summary>
        /// 获取URL，QueryType查询类型（同WCF的一致）
        /// </summary>
        /// <param name="WcfPort"></param>
        /// <param name="QueryType"></param>
        /// <returns></returns>
        public static string GetUrl(string WcfPort,string QueryType)
        {
            string url = string.Empty;
            // Picks the host for a /pos/call/{QueryType} address by probing only the loopback
            // address. An empty reply or a reply without the welcome phrase selects localhost,
            // which is not probed itself, while a welcome reply keeps the loopback address. With
            // port 8080 and type GetItem the address ends in :8080/pos/call/GetItem.
            try
            { 
                string r_url = @"http://127.0.0.1:"+ WcfPort + @"/pos/test";
                byte[] r = Gfunc.Post_Http(r_url, "");
                string qr = System.Text.Encoding.UTF8.GetString(r);

                if (string.IsNullOrEmpty(qr) || qr == "")
                {
                    url = @"http://localhost:" + WcfPort + @"/pos/call/" + QueryType;
                    return url;
                }
                //检验返回数据是否正确
                DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(Response<DefaultResponse>));

                MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(qr));
                object obj = ser.ReadObject(ms);
                Response<DefaultResponse> item = (Response<DefaultResponse>)obj;
                if (item.Message.Contains("欢迎访问"))
                {
                    url = @"http://127.0.0.1:" + WcfPort + @"/pos/call/" + QueryType;
                }
                else
                {
                    url = @"http://localhost:" + WcfPort + @"/pos/call/" + QueryType;
                }

                return url;
            }
            catch (Exception err)
            {
                // If the reply can't be decoded, the error is logged and the loopback address is
                // returned anyway.
                GLog.WriteLog("测试地址异常：" + err.Message);
                url = @"http://127.0.0.1:" + WcfPort + @"/pos/call/" + QueryType;
                return url;
            }

        }

        #endregion

        #region 二位码函数
        /// <summary>
        /// Encodes nr as bytes into a QR code fixed at version 8, which is 49 by 49 modules, with
        /// medium error correction and 4 pixels per module. The image is written as a JPEG to
        /// filename, replacing any existing file.
        /// </summary>
        public static void CreateQRCode(string nr, string filename)
        {
            QRCodeEncoder qrCodeEncoder = new QRCodeEncoder();
            qrCodeEncoder.QRCodeEncodeMode = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ENCODE_MODE.BYTE;
            qrCodeEncoder.QRCodeScale = 4;
            qrCodeEncoder.QRCodeVersion = 8;
            qrCodeEncoder.QRCodeErrorCorrect = ThoughtWorks.QRCode.Codec.QRCodeEncoder.ERROR_CORRECTION.M;
            using (System.Drawing.Image image = qrCodeEncoder.Encode(nr))
            {
                using (System.IO.FileStream stream = new System.IO.FileStream(filename, System.IO.FileMode.Create, System.IO.FileAccess.Write))
                {
                    image.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                }
            }
        }
        #endregion      

        #region 数据库操作
        /// <summary>
        /// 记录服务启动时本机的IP和主机名
        /// </summary>
        /// <param name="wcfsrvInfo"></param>
        public static void SaveServerStartLog(WcfServerInfo wcfsrvInfo)
        {
            // Only IPv4 addresses are kept and each later one overwrites the earlier, so ip ends
            // as the last IPv4 address the resolver lists, or "" when there is none.
            string hostName = Dns.GetHostName();
            string ip = "";
            IPAddress[] addressList = Dns.GetHostAddresses(Dns.GetHostName());
            foreach (IPAddress item in addressList)
            {
                if (item.AddressFamily == AddressFamily.InterNetwork)
                {
                    ip = item.ToString();
                }
            }

            // This call sits outside the try below, so if it throws there is no connection to
            // dispose.
            Database db = AdminContext.GetConnect(wcfsrvInfo);
            {
                try
                {
                    db.EnableAutoSelect = false;
                    string strSql = @"update t_ipad_pos_server_log set oper_date = @0 where ip = @1 and name = @2";
                    // Update first, then insert when no row matched, so each ip and host name pair
                    // has one row whose oper_date is the latest start. PetaPoco binds @0, @1 and
                    // @2 to the arguments in order, which is why the insert passes its values in a
                    // different order.
                    int iChg = db.Execute(strSql, DateTime.Now, ip, hostName);
                    if (iChg == 0)
                    {
                        strSql = @"insert into t_ipad_pos_server_log (ip,name,oper_date) values(@0, @1, @2)";
                        db.Execute(strSql, ip, hostName, DateTime.Now);
                    }
                }
                finally
                {
                    // The connection is disposed even when a statement throws; the exception still
                    // reaches the caller because there is no catch.
                    if (db != null)
                        db.Dispose();
                }
            }
        }
        #endregion
    }
}
