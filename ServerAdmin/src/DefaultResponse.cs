/*
 * Reply payload that CheckService and GetUrl decode inside Response<DefaultResponse>.
 */
using System;
using System.Runtime.Serialization;

namespace ServerAdmin
{
    [DataContract]
    [Serializable]
    public class DefaultResponse
    {
        [DataMember]
        public string Temp { get; set; }
    }
}
