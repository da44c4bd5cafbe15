using System;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// What a user signs in to a terminology server with: a name and password, or the token the server
    /// issued, and the kind of sign-in.
    /// </summary>
    [Serializable]
    public class UserCredentials
    {
        public UserCredentials()
        {
        }

        public UserCredentials(string userName, string password, UserManagerTokenType userType)
        {
            UserName = userName;
            Password = password;
            UserType = userType;
        }

        public string UserName { get; set; }

        public string Password { get; set; }

        public UserManagerTokenType UserType { get; set; }

        /// <summary>
        /// The token the server issued at sign-in, for token sign-ins.
        /// </summary>
        public string AuthToken { get; set; }

        /// <summary>
        /// When the issued token runs out; <see cref="DateTime.MaxValue"/> for credentials that do not.
        /// </summary>
        public DateTime ExpirationDate { get; set; } = DateTime.MaxValue;

        /// <summary>
        /// The single sign-on token, for SAML sign-ins.
        /// </summary>
        public WCFToken SamlToken { get; set; }

        public bool HasExpired
        {
            get { return ExpirationDate <= DateTime.UtcNow; }
        }
    }
}
