using System;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// The token a single sign-on gave the user: the token itself, the identity provider's own token and
    /// when it was kept. It travels to the terminology server as JSON text.
    /// </summary>
    [Serializable]
    public class WCFToken
    {
        public DateTime SavedDate { get; set; }

        public string Token { get; set; }

        public string SsoToken { get; set; }
    }
}
