using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents Account With Settings Response
    /// </summary>
    public class BusinessAccountWithSettingsResponse
    {
        /// <summary>
        /// An Cloud account info
        /// </summary>
        public BusinessAccountResponse Info { get; set; }

        /// <summary>
        /// An Cloud account settings
        /// </summary>
        public AccountSettingsResponseModel Settings { get; set; }

        /// <summary>
        /// An Cloud account portal url
        /// </summary>
        [JsonProperty("accountPortalUrl", NullValueHandling = NullValueHandling.Ignore, Required = Required.Default)]
        public string AccountPortalUrl { get; set; }
    }
}
