using System;
using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.IdentityModel
{
    /// <summary>
    /// A token the server issued to a user, and when it runs out.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class IssuedToken
    {
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public DateTime ExpirationDate { get; set; }
    }
}
