using Newtonsoft.Json;
using System;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Represents Account User
    /// </summary>
    public class AccountUser
    {
        /// <summary>
        /// Unique id of the Account user
        /// </summary>
        [JsonProperty("id", Required = Required.Always)]
        public string Id { get; set; }

        /// <summary>
        /// Name of the account user
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        /// <summary>
        /// Type of the account user
        /// </summary>
        [JsonProperty("type", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string Type { get; set; }
    }
}
