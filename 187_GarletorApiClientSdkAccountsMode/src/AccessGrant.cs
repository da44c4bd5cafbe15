/*
 * Holds one access grant from an account response, carrying only its permissionId.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class AccessGrant
    {
        [JsonProperty("permissionId", NullValueHandling = NullValueHandling.Ignore)]
        public string PermissionId { get; set; }
    }
}
