/*
 * Reads a folder of the account together with its ancestors. Path holds FolderPathModel entries,
 * each with only an id and a name, while HasParent is a separate bool that the class does not
 * derive from Path.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Folders
{
    /// <summary>
    /// A folder (location) of the account.
    /// </summary>
    public class FolderModel
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        [JsonProperty("path", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<FolderPathModel> Path { get; set; }

        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Non-nullable, so it is false both when the service says so and when the key is missing.
        /// </summary>
        [JsonProperty("hasParent", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool HasParent { get; set; }

        /// <summary>
        /// Permission names as raw strings; null when not sent.
        /// </summary>
        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<string> Permissions { get; set; }
    }
}
