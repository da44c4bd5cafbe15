namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    /// <summary>
    /// Who the user is on a server.
    /// </summary>
    public static class AuthenticationHelper
    {
        /// <summary>
        /// The account of the process for the current Windows user, else the name of the credentials;
        /// null without credentials.
        /// </summary>
        public static string GetCurrentUserName(UserCredentials credentials, IWindowsIdentity windowsIdentity)
        {
            if (credentials == null)
            {
                return null;
            }
            return credentials.UserType == UserManagerTokenType.WindowsUser ? windowsIdentity.Name : credentials.UserName;
        }
    }
}
