/*
 * Groups a user name, a server address, an access token and the token's expiry time. It is visible
 * only inside this assembly.
 */
using System;

namespace Garletor.TmService.Sdk.Model
{
    internal class Identity
    {
        public string UserName { get; set; }

        public Uri Server { get; set; }

        public string AccessToken { get; set; }

        public DateTime ExpiryTime { get; set; }
    }
}
