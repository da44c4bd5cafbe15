using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.Communication
{
    /// <summary>
    /// The detail of the faults the platform's services send: what went wrong, as a code and a message.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class ServiceError
    {
        [DataMember]
        public string ErrorCode { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
