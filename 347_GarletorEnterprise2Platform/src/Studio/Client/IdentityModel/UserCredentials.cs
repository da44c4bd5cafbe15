using System;

namespace Garletor.Enterprise2.Studio.Platform.Client.IdentityModel
{
    /// <summary>
    /// The name and password a client signs in to a server with.
    /// </summary>
    [Serializable]
    public class UserCredentials
    {
        public UserCredentials()
        {
        }

        public UserCredentials(string userName, string password)
        {
            UserName = userName;
            Password = password;
        }

        public string UserName { get; set; }

        public string Password { get; set; }
    }
}
