using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Represents a analysis model for each file or project, returns the analysis result when get a analysis result
    /// </summary>
    public class AnalysisResponseModel
    {
        /// <summary>
        /// Gets or set analysis results.
        /// </summary>
        /// <value>Returns the analysis results for the files.</value>
        [JsonProperty(PropertyName = "results", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AnalysisResult> Results { get; set; }

        /// <summary>
        /// Gets or set analysis summary.
        /// </summary>
        /// <value>Returns the analysis summary in a Dictionary format.</value>
        [JsonProperty(PropertyName = "summary", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public IDictionary<string, long> Summary { get; set; }

        /// <summary>
        /// Gets or set analysis type.
        /// </summary>
        /// <value>Returns the analysistype.</value>
        [JsonProperty(PropertyName = "type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisSettingsType? Type { get; set; }

        /// <summary>
        /// Gets or set response unit.
        /// </summary>
        /// <value>Returns the analysis response unit.</value>
        [JsonProperty(PropertyName = "unit", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public AnalysisResponseUnit? Unit { get; set; }
    }
}
