using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents model result for query recalculate confirmation statistics by task call
    /// </summary>
    public class RecalculateConfirmationStatisticsResponse
    {
        /// <summary>
        /// true when API is called successfully, false when API is called not successfully
        /// </summary>
        [JsonProperty(PropertyName = "success", Required = Required.Always)]
        public bool Success { get; set; }
    }
}
