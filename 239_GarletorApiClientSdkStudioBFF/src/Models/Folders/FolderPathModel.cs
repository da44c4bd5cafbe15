using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.Folders
{
    /// <summary>
    /// One folder above a folder, in the folder's path.
    /// </summary>
    public class FolderPathModel
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
