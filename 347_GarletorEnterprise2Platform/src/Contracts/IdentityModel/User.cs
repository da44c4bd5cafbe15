using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.IdentityModel
{
    /// <summary>
    /// A user of the server platform's user manager.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class User
    {
        [DataMember]
        public string Name { get; set; }
    }
}
