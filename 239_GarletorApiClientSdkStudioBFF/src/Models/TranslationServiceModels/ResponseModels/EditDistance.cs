using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models.TranslationServiceModels.ResponseModels
{
    /// <summary>
    /// Edit distance between source and target. Numeric fields default to 0 when absent, so 0
    /// cannot be told from missing.
    /// </summary>
    public class EditDistance
    {
        /// <summary>
        /// Gets or set distance.
        /// </summary>
        /// <value>Returns distance value.</value>
        [JsonProperty(PropertyName = "distance", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Distance { get; set; }

        /// <summary>
        /// Gets or set Edit Distance Items.
        /// </summary>
        /// <value>Returns a collection of Edit Distance Items.</value>
        [JsonProperty(PropertyName = "items", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<EditDistanceItem> Items { get; set; }

        /// <summary>
        /// Gets or set score.
        /// </summary>
        /// <value>Returns score value.</value>
        [JsonProperty(PropertyName = "score", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public double Score { get; set; }

        /// <summary>
        /// Gets or set Source Object Count.
        /// </summary>
        /// <value>Returns Source Object Count.</value>
        [JsonProperty(PropertyName = "sourceObjectCount", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int SourceObjectCount { get; set; }

        /// <summary>
        /// Gets or set Target Object Count.
        /// </summary>
        /// <value>Returns Target Object Count.</value>
        [JsonProperty(PropertyName = "targetObjectCount", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public int TargetObjectCount { get; set; }
    }
}
