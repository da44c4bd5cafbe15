using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    /// <summary>
    /// Response when many account users are returned
    /// </summary>
    public class AccountUsersResponse
    {
        /// <summary>
        /// Account users that are returned by the given operations
        /// </summary>
        [JsonProperty(PropertyName = "accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AccountUserResponse> AccountUsers { get; set; }

        /// <summary>
        /// In paginated operations the total amount of records
        /// </summary>
        [JsonProperty(PropertyName = "totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCount { get; set; }
    }
}
