using System;
using System.Linq;
using System.ServiceModel;
using Garletor.Enterprise2.Platform.Contracts.Communication;
using Garletor.Enterprise2.Platform.Contracts.IdentityModel;

namespace Garletor.Enterprise2.MultiTerm.Client.IdentityModel
{
    /// <summary>
    /// The client of a terminology server's user manager service; it asks without signing in.
    /// </summary>
    public class UserManagerClient : IssuedTokenClientBase<IUserManager>
    {
        private const string SERVICE_PATH = "/UserManagerService";

        public UserManagerClient(string baseAddress)
            : base(null, SERVICE_PATH, baseAddress, null, false)
        {
        }

        /// <summary>
        /// A client that signs in with the credentials the identity cache keeps for the server.
        /// </summary>
        public UserManagerClient(IdentityInfoCache identityCache, string baseAddress)
            : base(identityCache, SERVICE_PATH, baseAddress, null, false)
        {
        }

        /// <summary>
        /// The server's users.
        /// </summary>
        public User[] GetAllUsers()
        {
            return Invoke(proxy => proxy.GetAllUsers()) ?? new User[0];
        }

        public bool IsUserNameInUse(string userName)
        {
            return Invoke(proxy => proxy.IsUserNameInUse(userName));
        }

        /// <summary>
        /// The ways of signing in the server offers.
        /// </summary>
        public IdentityProviderInfo[] GetIdentityProviders()
        {
            IdentityProvider[] providers = Invoke(proxy => proxy.GetIdentityProviders()) ?? new IdentityProvider[0];
            return providers.Select(provider => new IdentityProviderInfo
            {
                Name = provider.Name,
                DisplayName = provider.DisplayName,
                SigninUrl = provider.SigninUrl,
            }).ToArray();
        }

        /// <summary>
        /// A new token for credentials whose token ran out: the server is given the token it issued
        /// before (the single sign-on token, where there is one), and the new one is kept in the
        /// credentials with when it runs out.
        /// </summary>
        public void RefreshToken(UserCredentials credentials)
        {
            if (credentials == null)
            {
                throw new ArgumentNullException(nameof(credentials));
            }

            string token = credentials.SamlToken != null ? credentials.SamlToken.Token : credentials.AuthToken;
            IssuedToken issued = Invoke(proxy => proxy.RefreshToken(credentials.UserName, token));
            credentials.AuthToken = issued.Token;
            credentials.ExpirationDate = issued.ExpirationDate;
            if (credentials.SamlToken != null)
            {
                credentials.SamlToken.Token = issued.Token;
                credentials.SamlToken.SavedDate = DateTime.UtcNow;
            }
        }

        private T Invoke<T>(Func<IUserManager, T> call)
        {
            IUserManager proxy = null;
            bool abort = false;
            try
            {
                proxy = GetProxy();
                return call(proxy);
            }
            catch (FaultException<ServiceError> ex)
            {
                Exception converted = ProcessServiceException(ex);
                abort = ProcessException(converted);
                throw converted;
            }
            catch (FaultException ex)
            {
                Exception converted = ProcessServiceException(ex);
                abort = ProcessException(converted);
                throw converted;
            }
            catch (Exception ex)
            {
                abort = ProcessException(ex);
                throw;
            }
            finally
            {
                CleanupChannel(proxy as ICommunicationObject, abort);
            }
        }
    }
}
