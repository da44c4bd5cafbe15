using System;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// What a user signs in to a server with: a name and password (or the current Windows account,
    /// or a single sign-on token), and the access token the server issued, with the refresh token and
    /// the time the access token runs out.
    /// </summary>
    [Serializable]
    public class UserCredentials
    {
        /// <summary>
        /// How long before the server's expiry a token is taken as run out, so that it is renewed
        /// before a call fails with it.
        /// </summary>
        private static readonly TimeSpan ExpirationMargin = TimeSpan.FromMinutes(1);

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
        /// The access token the server issued at sign-in.
        /// </summary>
        public string AuthToken { get; set; }

        /// <summary>
        /// The token a single sign-on identity provider issued.
        /// </summary>
        public string SamlToken { get; set; }

        public string RefreshToken { get; set; }

        /// <summary>
        /// When the access token runs out (UTC).
        /// </summary>
        public DateTime ExpirationDate { get; set; }

        public bool IsExpired => ExpirationDate <= DateTime.UtcNow;

        /// <summary>
        /// The expiry of a token the server says lasts <paramref name="expiresIn"/> seconds from now,
        /// less a margin.
        /// </summary>
        public static DateTime GetAdjustedExpiration(int expiresIn)
        {
            var lifetime = TimeSpan.FromSeconds(expiresIn);
            return DateTime.UtcNow.Add(lifetime > ExpirationMargin ? lifetime - ExpirationMargin : TimeSpan.Zero);
        }

        /// <summary>
        /// The user name to sign in with: the current Windows account (DOMAIN\user) for a Windows
        /// user, else the name given.
        /// </summary>
        public string GetUserName()
        {
            return UserType == UserManagerTokenType.WindowsUser
                ? Environment.UserDomainName + "\\" + Environment.UserName
                : UserName;
        }

        /// <summary>
        /// The password to sign in with; a Windows user signs in with the process's own identity and
        /// sends none.
        /// </summary>
        public string GetPassword()
        {
            return UserType == UserManagerTokenType.WindowsUser ? string.Empty : Password;
        }

        /// <summary>
        /// True when these credentials are of the given kind and, when a name is given, for that user.
        /// </summary>
        public bool IsValid(string requiredUserName, UserManagerTokenType requiredUserType)
        {
            return UserType == requiredUserType
                   && (string.IsNullOrEmpty(requiredUserName)
                       || string.Equals(GetUserName(), requiredUserName, StringComparison.OrdinalIgnoreCase));
        }
    }
}
