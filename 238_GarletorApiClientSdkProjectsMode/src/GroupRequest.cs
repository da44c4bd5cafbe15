/*
 * Request body for a settings group: a group name, a scope, an account id and a free-form map of
 * settings values.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class GroupRequest
    {
        [JsonProperty("group", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Group { get; set; }

        [JsonProperty("scope", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public SettingsScope Scope { get; set; }

        /// <summary>
        /// Each key becomes a JSON property name, and each value is written by its runtime type; a
        /// null map is left out.
        /// </summary>
        [JsonProperty("settings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Dictionary<string,object> Settings { get; set; }

        [JsonProperty("accountId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountId { get; set; }
    }
}
