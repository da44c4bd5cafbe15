using System;
using System.Security.Principal;

namespace Garletor.ProjectApi
{
    /// <summary>
    /// Various utility methods related to users.
    /// </summary>
    public static class UserHelper
    {
        /// <summary>
        /// Marker value for a user without permission; it is compared without regard to case
        /// against both the user id and the full name.
        /// </summary>
        private const string DefaultAnonymousUser = "[UserNameNoPermissions]";

        /// <summary>
        /// Gets the current windows user Id.
        /// </summary>
        public static string WindowsUserId
        {
            get
            {
                // The trim is applied only after joining, so the backslash between the domain and
                // the user name is always present.
                return ((System.Environment.UserDomainName + @"\" + System.Environment.UserName)).Trim();
            }
        }

        /// <summary>
        /// Gets the name of the windows identity.
        /// </summary>
        /// <returns></returns>
        public static string GetWindowsIdentityName()
        {
            var windowsName = WindowsIdentity.GetCurrent().Name;
            // Only the part after the last backslash is kept, for example "DOMAIN\jdoe" gives
            // "jdoe"; a name with no backslash is returned whole.
            var index = windowsName.LastIndexOf(@"\");
            if (index != -1)
            {
                return windowsName.Substring(index + 1);
            }
            return windowsName;
        }

        /// <summary>
        /// Returns the name to display that corresponds to the user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        public static string GetDisplayName(IUser user)
        {
            if (user == null)
            {
                return StringResources.UserDataFormatter_None;
            }

            // An anonymous id wins over any full name.
            if (!string.IsNullOrEmpty(user.UserId) && user.UserId.Equals(DefaultAnonymousUser, StringComparison.CurrentCultureIgnoreCase))
            {
                return StringResources.UserDataFormatter_AnonymousUser;
            }

            // A full name equal to the marker is skipped, so the user id is shown instead; the
            // result can be null if the user id is null.
            if (!string.IsNullOrEmpty(user.FullName) && !user.FullName.Equals(DefaultAnonymousUser, StringComparison.CurrentCultureIgnoreCase))
            {
                return user.FullName;
            }

            return user.UserId;
        }
    }
}
