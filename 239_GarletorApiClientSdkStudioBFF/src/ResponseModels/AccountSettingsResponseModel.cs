/*
 * Wraps an account's studio settings in the shape the JSON response returns them.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models.AccountSettings;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    public class AccountSettingsResponseModel
    {
        /// <summary>
        /// Optional: a missing or null studioSettings value leaves this property null rather than
        /// failing deserialization.
        /// </summary>
        [JsonProperty("studioSettings", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public StudioSettings StudioSettings { get; set; }
    }
}
