/*
 * Data contract with one string member, Temp, marked for JSON and binary serialization.
 */
using System;
using System.Runtime.Serialization;

namespace ServerAdmin
{
    [DataContract]
    [Serializable]
    public class DefaultRequest
    {
        [DataMember]
        public string Temp { get; set; }
    }
}
