using Newtonsoft.Json;
using Garletor.TmService.Sdk.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Garletor.TmService.Sdk
{
    public class IdentityService : IIdentityService
    {

        private readonly List<Identity> identities;
        private static IdentityService _instance;

        /// <summary>
        /// The constructor is protected, so callers obtain the shared cache through Instance().
        /// </summary>
        protected IdentityService()
        {
            identities = new List<Identity>();

        }

        /// <summary>
        /// Gets the singleton instance of the IdentityService
        /// </summary>
        /// <returns>Singleton instance of Identity service</returns>
        public static IdentityService Instance()
        {
            // The instance is created on the first call, and every later call returns that same
            // object.
            if (_instance == null)
            {
                _instance = new IdentityService();   
            }

            return _instance;
        }

        /// <summary>
        /// Adds a user/token combo with an expiry time
        /// </summary>
        /// <param name="server"></param>
        /// <param name="userName"></param>
        /// <param name="accessToken"></param>
        /// <param name="expires"></param>
        public void AddUser(Uri server, string userName, string accessToken, TimeSpan expires)
        {
            // This always appends, even when an entry for the same server and user already exists.
            // TryGetToken then returns whichever unexpired match comes first in the list.
            identities.Add(new Identity()
            {
                UserName = userName,
                Server = server,
                AccessToken = accessToken,
                ExpiryTime = DateTime.UtcNow + expires
            });
        }

        /// <summary>
        /// Upserts (updates or inserts) a user to server mapping
        /// </summary>
        /// <param name="server"></param>
        /// <param name="userName"></param>
        /// <param name="accessToken"></param>
        /// <param name="expires"></param>
        public void Upsert(Uri server, string userName, string accessToken, TimeSpan expires)
        {
            // The server must be equal as a Uri, and the user name must match ignoring case. An
            // entry with a null user name never matches here, so a new entry gets added instead.
            var identity = identities.FirstOrDefault(i => i.Server == server && (i.UserName?.Equals(userName, StringComparison.OrdinalIgnoreCase) ?? false));
            if (identity == null)
            {
                identities.Add(new Identity()
                {
                    UserName = userName,
                    Server = server,
                    AccessToken = accessToken,
                    ExpiryTime = DateTime.UtcNow + expires
                });
            }
            else
            {
                identity.AccessToken = accessToken;
                // The expiry restarts from now. For example, expires of 1 hour gives now plus 1
                // hour, and a zero or negative span makes the entry already expired.
                identity.ExpiryTime = DateTime.UtcNow + expires;
            }
        }

        /// <summary>
        /// Try to retrieve a user/token for a given service endpoint
        /// </summary>
        /// <param name="server"></param>
        /// <param name="userName"></param>
        /// <param name="token"></param>
        /// <returns></returns>
        public bool TryGetToken(Uri server, string userName, out string token)
        {
            // The token stays null whenever the method returns false.
            token = null;
            var identity = identities.FirstOrDefault(i => i.Server == server && (i.UserName?.Equals(userName, StringComparison.OrdinalIgnoreCase) ?? false) && i.ExpiryTime.ToUniversalTime() > DateTime.UtcNow);
            if (identity == null)
            {
                // remove expired identities for this service and user
                identities.RemoveAll(i => i.Server == server && (i.UserName?.Equals(userName, StringComparison.OrdinalIgnoreCase) ?? false));
                return false;
            }

            token = identity.AccessToken;
            return true;
        }
    }
}
