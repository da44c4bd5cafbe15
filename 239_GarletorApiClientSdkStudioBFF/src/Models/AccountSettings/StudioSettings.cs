using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models.AccountSettings
{
    /// <summary>
    /// Account settings for the desktop client.
    /// </summary>
    public class StudioSettings
    {
        [JsonProperty("allowTaskRevert", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool AllowTaskRevert { get; set; }
    }
}
