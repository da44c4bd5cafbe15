using System.Runtime.Serialization;

namespace Garletor.Enterprise2.Platform.Contracts.IdentityModel
{
    /// <summary>
    /// A way of signing in that a server offers: its name, the name shown for it and where its sign-in page is.
    /// </summary>
    [DataContract(Namespace = "http://garletor.com/platform/2010")]
    public class IdentityProvider
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string DisplayName { get; set; }

        [DataMember]
        public string SigninUrl { get; set; }
    }
}
