/*
 * Maps a plugin-list JSON payload to an API version string and an observable plugin collection.
 */
using Newtonsoft.Json;
using System.Collections.ObjectModel;

namespace Garletor.AppStoreIntegration.Model.Response
{
    internal class GetPluginsResponse
    {
        [JsonProperty("apiVersion")]
        public string ApiVersion { get; set; }

        /// <summary>
        /// Initialized empty, so Plugins stays non-null when the payload omits Value.
        /// </summary>
        [JsonProperty("Value")]
        public ObservableCollection<PluginDetails> Plugins { get; set; } = new ObservableCollection<PluginDetails>();
    }
}
