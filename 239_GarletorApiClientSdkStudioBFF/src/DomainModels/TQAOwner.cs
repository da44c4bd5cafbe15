using Newtonsoft.Json;

namespace Garletor.StudioBackendForFrontend.Models.DomainModels
{
    /// <summary>
    /// The owner (a folder of the account) of a translation quality assessment profile.
    /// </summary>
    public class TQAOwner
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
