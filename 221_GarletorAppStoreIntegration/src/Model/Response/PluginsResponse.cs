/*
 * Maps the store's listing JSON: the API version, the plugins under "value", and the categories.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.AppStoreIntegration.Model.Response
{
    class PluginsResponse
    {
        [JsonProperty("apiVersion")]
        public string ApiVersion { get; set; }

        [JsonProperty("value")]
        public IEnumerable<Plugin> Plugins { get; set; }

        [JsonProperty("categories")]
        public IEnumerable<CategoryDetails> Categories { get; set; }
    }
}
