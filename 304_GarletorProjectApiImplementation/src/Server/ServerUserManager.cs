using System;
using GARLETOR.ApiClientSDK.GS.Models;

namespace Garletor.ProjectApi.Implementation.Server
{
    /// <summary>
    /// The users of a project server as the project API knows them.
    /// </summary>
    public static class ServerUserManager
    {
        /// <summary>
        /// A server user as a project user: its id is the user name the server knows it by (the name a published
        /// project's check-outs and server user name use), its full name the server's display name.
        /// </summary>
        public static IUser ToProjectApiUser(UserDetails userDetails)
        {
            if (userDetails == null)
            {
                throw new ArgumentNullException(nameof(userDetails));
            }

            return new User(userDetails.Name)
            {
                FullName = string.IsNullOrEmpty(userDetails.DisplayName) ? userDetails.Name : userDetails.DisplayName,
                Email = userDetails.EmailAddress,
                EmailType = string.IsNullOrEmpty(userDetails.EmailAddress) ? EmailType.None : EmailType.Smtp,
                PhoneNumber = userDetails.PhoneNumber,
                Description = userDetails.Description,
                Type = userDetails.UserType.ToString()
            };
        }
    }
}
