using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for an HTTP request about account users
    /// </summary>
    public class AccountUsersResponse
    {
        /// <summary>
        /// An account users list
        /// </summary>
        [JsonProperty("accountUsers", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public ICollection<AccountUserResponse> AccountUsers {get; set;}

        /// <summary>
        /// Total count of account users
        /// </summary>
        [JsonProperty("totalCount", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public int? TotalCount {get; set;}
    }
}
