/*
 * Maps the user-type string of the SDK's UserDetails onto the local UserType enum.
 */
using Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.Desktop.Platform.ServerConnectionPlugin.Client.IdentityModel
{
    public static class UserDetailsExtensions
    {
        /// <summary>
        /// Matching is case-sensitive; any unknown or differently cased value, and null, maps to
        /// GARLETORUser.
        /// </summary>
        public static UserType UserType(this UserDetails user)
        {
            // Reading user.UserType on a null user throws NullReferenceException. Only the
            // user-type string is allowed to be null.
            switch (user.UserType)
            {
                case "windowsuser":
                    return IdentityModel.UserType.WindowsUser;

                case "customuser":
                    return IdentityModel.UserType.CustomUser;

                case "idpuser":
                    return IdentityModel.UserType.IdpUser;

                default:
                // Sharing this branch with default means "sdluser" and every unrecognized value
                // give the same result.
                case "sdluser":
                    return IdentityModel.UserType.GARLETORUser;
            }
        }
    }
}
