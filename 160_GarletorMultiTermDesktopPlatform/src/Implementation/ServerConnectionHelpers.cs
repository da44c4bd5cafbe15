using System;
using System.Windows.Forms;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin
{
    /// <summary>
    /// The server address as the sign-in screens build it, and the checks made before credentials are kept.
    /// </summary>
    internal static class ServerConnectionHelpers
    {
        /// <summary>
        /// The address typed (with or without a scheme) on the port given, over HTTPS when
        /// <paramref name="useSecureConnection"/> is set.
        /// </summary>
        /// <exception cref="UriFormatException">The address is no host name or address.</exception>
        public static Uri GetUri(string serverAddress, int port, bool useSecureConnection)
        {
            string address = serverAddress.Trim();
            int schemeEnd = address.IndexOf("://", StringComparison.Ordinal);
            if (schemeEnd >= 0)
            {
                address = address.Substring(schemeEnd + 3);
            }

            var builder = new UriBuilder((useSecureConnection ? Uri.UriSchemeHttps : Uri.UriSchemeHttp) + "://" + address) { Port = port };
            return builder.Uri;
        }

        /// <summary>
        /// A Windows user name given with its domain: DOMAIN\name or name@domain.
        /// </summary>
        public static bool ValidateWindowsUserName(string userName)
        {
            int backslash = userName.IndexOf('\\');
            int at = userName.IndexOf('@');
            return backslash > 0 && backslash < userName.Length - 1
                || at > 0 && at < userName.Length - 1;
        }

        /// <summary>
        /// When the user is already signed in to the server under another name, asks whether to sign in
        /// as the new user; false when the user keeps the old sign-in.
        /// </summary>
        public static bool CheckUserNameIfAlreadyLoggedOn(IWin32Window owner, Uri server, UserCredentials userCredentials)
        {
            UserCredentials current = IdentityInfoCacheHelpers.GetUserCredentials(server);
            if (current == null || userCredentials == null
                || string.Equals(current.UserName, userCredentials.UserName, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            string question = string.Format(StringResources.Messages_Warning_CurrentlyLoggedOnAsDifferentUser, current.UserName);
            return GlobalServices.MessageService.AskYesNoQuestion(owner, question) == DialogResult.Yes;
        }

        /// <summary>
        /// Asks the server for a new token for the credentials and keeps it in them.
        /// </summary>
        public static void RefreshTokenFromServer(Uri server, UserCredentials userCredentials)
        {
            using (var userManager = new UserManagerClient(server.AbsoluteUri))
            {
                userManager.RefreshToken(userCredentials);
            }
        }
    }
}
