using System;
using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.Discovery
{
    /// <summary>
    /// One service a server offers, as its discovery service lists it.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class ServiceEndpointInfo
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Uri Address { get; set; }
    }
}
