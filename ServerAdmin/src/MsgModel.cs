using System;
using System.Runtime.Serialization;

namespace ServerAdmin
{
    /// <summary>
    /// 响应
    /// </summary>
    [DataContract]
    [Serializable]
    public class Response<T> where T : class
    {
        /// <summary>
        /// Runs only for objects built in code. Deserialization skips constructors, so a reply
        /// without Code reads as 0, which is SUCCESS.
        /// </summary>
        public Response()
        {
            this.Code = Codes.FAILED;
        }
        [DataMember]
        public int Code { get; set; }
        /// <summary>
        /// CheckService and GetUrl test this text for 欢迎访问; a null value throws there.
        /// </summary>
        [DataMember]
        public string Message { get; set; }
        [DataMember]
        public T Data { get; set; }
    }

    /// <summary>
    /// 请求
    /// </summary>
    [DataContract]
    [Serializable]
    public class Request<T> where T : class
    {
        /// <summary>
        /// 程序版本
        /// </summary>
        [DataMember]
        public string Version { get; set; }
        /// <summary>
        /// 设备唯一ID，传MAC地址
        /// </summary>
        [DataMember]
        public string DeviceId { get; set; }
        /// <summary>
        /// 设备类型 
        /// </summary>
        [DataMember]
        public string DeviceType { get; set; }
        /// <summary>
        /// 设备名称
        /// </summary>
        [DataMember]
        public string DeviceName { get; set; }
        /// <summary>
        /// 调用方主机编号
        /// </summary>
        [DataMember]
        public string BranchNo { get; set; }
        /// <summary>
        /// 调用方营业员编号
        /// </summary>
        [DataMember]
        public string PosId { get; set; }
        /// <summary>
        /// 调用方调用时间
        /// </summary>
        [DataMember]
        public string Time { get; set; }
        /// <summary>
        /// 调用方上传数据实体
        /// </summary>
        [DataMember]
        public T Data { get; set; }
    }

}
