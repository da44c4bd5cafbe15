using System;
using System.Security.Principal;
using Garletor.Core.Settings;
using Garletor.Enterprise2.MultiTerm.Client.IdentityModel;
using Garletor.MultiTerm.Core.Common.Utilities;
using Garletor.MultiTerm.Core.Utilities;
using Garletor.MultiTerm.Desktop.Platform;
using Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin;
using Garletor.MultiTerm.Desktop.Platform.Services;
using Garletor.Terminology.TerminologyProvider.Core;
using ServerLogin = Garletor.MultiTerm.Desktop.Platform.ServerConnectionPlugin.ServerLogin;

namespace Garletor.MultiTerm.Core.Common.DataContainers
{
    public class ServerInfo
    {
        public ServerInfo()
        {
            
        }

        private Uri _ServerUri;

        
        /// <summary>
        /// Setting this also sets Server to the absolute URI text; a null value throws when reading
        /// AbsoluteUri.
        /// </summary>
        public Uri BusinessServerConnection
        {
            get { return _ServerUri; }
            set 
            { 
                _ServerUri = value;
                Server = _ServerUri.AbsoluteUri;
            }
        }

        /// <summary>
        /// Equality depends on this value together with Server.
        /// </summary>
        public Garletor.Terminology.TerminologyProvider.Core.TerminologyUserCredentials User { get; set; }

        public string Server { get; set; }

        public Garletor.Enterprise2.MultiTerm.Client.IdentityModel.PersistOption CredentialsPersistOption { get; set; }

        /// <summary>
        /// 1. checks if the User is empty but a user already exists - does a silent login retrieval by checking the CredentialStore
        /// 2. same as #1 but it's silent login and just informs about it
        /// </summary>
        /// <returns></returns>
        public bool EstablishCredentials(bool retrieveWhenUserIsMissing = false)
        {
            // Only loads credentials when a user name is already set, or when no user object
            // exists and the caller asks for it. A user object with an empty name returns false.
            try
            {
                // #1. 
                if (User != null && !string.IsNullOrEmpty(User.UserName))
                    // User is known - try to find the credentials and silently login
                    return RetrieveUserFromCredentials(true);

                // #2. 
                if (User == null && retrieveWhenUserIsMissing)
                    // User is not known - try to find the credentials and silently login
                    return RetrieveUserFromCredentials(false);
            }
            catch (Exception exp)
            {
                // Any failure is shown to the user and reported as false rather than thrown.
                ServerLogin.ShowConnectionException(exp, _ServerUri, User != null ? User.UserName : null);
                return false;
            }

            return false;
        }

        private bool RetrieveUserFromCredentials(bool promptUserIfCredentialsNotFound)
        {
            IServerConnectionService serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();

            // retrieves credentials from CredentialStore - for TM.Editor it will act in Silent Mode
            UserCredentials credential = serverConnectionService.GetUserCredentials(_ServerUri, promptUserIfCredentialsNotFound);
            if (credential == null)
                return false;
            
            var token = SafeSamlToken(credential.SamlToken);


            // This first assignment is always replaced by one of the two below.
            User = new TerminologyUserCredentials(credential.UserName, credential.Password, GetTokenType(credential))
            {
                AuthToken = credential.AuthToken,
                SamlToken = token,
                ExpirationDate = credential.ExpirationDate
            };
            
            // ! Special treatment for SAML token
            // save the SAML token instead of the user name int the User.Name field. It will be used to establish the session.
            // From Server plugin's point of view, this token is treated as if it was the username
            if (GetTokenType(credential) == TerminologyUserManagerTokenType.SAML)
                User = new TerminologyUserCredentials(credential.UserName, token, credential.AuthToken, credential.ExpirationDate, GetTokenType(credential));
            else
                // user name is normalized (retrieved from the ID4 token)
                User = new TerminologyUserCredentials(credential.UserName, credential.Password, GetTokenType(credential))
                {
                    AuthToken = credential.AuthToken,
                    SamlToken = token,
                    ExpirationDate = credential.ExpirationDate
                };

            // for Windows Authentication set the account name to the AuthToken user name and not the credential UserName.
            // Note that this way the credential.UserName will remain intact and is used for readable information, while the User.Name is improved (machine\\account - not the notation used elsewhere in the product UI level
            User.UserName = credential.UserType == UserManagerTokenType.Windows ? ServerLogin.GetCurrentWindowsUserName() : credential.UserName;

            return true;
        }

        // the saml token will need to be serialized to string before passing
        string SafeSamlToken(WCFToken samlToken)
        {
            if (samlToken == null)
                return null;

            // The SAML token is sent as JSON text, so the plugin needs a string, not the token
            // object.
            return Newtonsoft.Json.JsonConvert.SerializeObject(samlToken);
        }

        TerminologyUserManagerTokenType GetTokenType(UserCredentials credential)
        {
            switch (credential.UserType)
            {
                case UserManagerTokenType.Windows:
                    return TerminologyUserManagerTokenType.Windows;

                case UserManagerTokenType.SAML:
                    return TerminologyUserManagerTokenType.SAML;

                case UserManagerTokenType.Basic:
                    return TerminologyUserManagerTokenType.Basic;

                case UserManagerTokenType.Form:
                    return TerminologyUserManagerTokenType.Form;
            }
            // Any token type not listed above is treated as Basic.
            return TerminologyUserManagerTokenType.Basic;
        }

        /// <summary>
        /// Returns user name and if user on server is not logged on than an empty string
        /// </summary>
        /// <returns></returns>
        public string GetUser()
        {
            if (User != null && !string.IsNullOrEmpty(User.UserName))
                return User.UserName;

            try
            {
                IServerConnectionService serverConnectionService = GlobalServices.Context.GetService<IServerConnectionService>();

                // retrieves credentials from CredentialStore - for TM.Editor it will act in Silent Mode
                UserCredentials credential = serverConnectionService.GetUserCredentials(_ServerUri, false);
                // With no cached user, a stored Windows credential means the current Windows
                // identity is the user; the domain and user environment values are the fallback.
                if (credential != null && credential.UserType == UserManagerTokenType.Windows)
                {
                    var wi = WindowsIdentity.GetCurrent();
                    if (wi != null)
                        return wi.Name;

                    return Environment.UserDomainName + "\\" + Environment.UserName;
                }

            }
            catch (Exception exp)
            {
                ServerLogin.ShowConnectionException(exp, _ServerUri, User != null ? User.UserName : null);
            }
            
            // Returns an empty string, not null, when no user is known.
            return User != null ? User.UserName : string.Empty;
        }

        #region Comparable

        /// <summary>
        /// Determines whether the specified Object is equal to the current Object.")]
        /// </summary>
        /// <param name="obj">Object to compare this object to.</param>
        /// <returns>True if objects are equal</returns>
        public override bool Equals(object obj)
        {
            // If the passed in object is null, they're not equal
            if (obj == null)
            {
                return false;
            }

            // If it's the same reference, they're equal
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            ServerInfo serverInfo = obj as ServerInfo;
            if (serverInfo == null)
            {
                // If its no ServerInfo object, they're not equal
                return false;
            }
            // Call locally defined Equals-Method which handles object members comparison
            return Equals(serverInfo);
        }

        /// <summary>
        ///  Determines whether the specified ServerInfo-Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">Object to compare this object to</param>
        /// <returns></returns>
        public bool Equals(ServerInfo obj)
        {
            // If the passed in object is null, they're not equal
            if (obj == null)
            {
                return false;
            }

            // If it's the same reference, they're equal
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return (Equals(obj.User, User)
                    && Equals(obj.Server, Server));
        }

        /// <summary>
        /// Gets the Hashcode of the current Object.
        /// </summary>
        /// <returns>Hashcode of Object</returns>
        public override int GetHashCode()
        {
            // Combines User and Server, the same members that Equals compares.
            unchecked
            {
                int hash = 17;
                hash = hash * 23 + (User != null ? User.GetHashCode() : 0);
                hash = hash * 23 + (Server != null ? Server.GetHashCode() : 0);
                return hash;
            }
        }

        #endregion
    }

}
