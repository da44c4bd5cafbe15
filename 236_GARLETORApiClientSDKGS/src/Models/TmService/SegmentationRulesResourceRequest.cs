using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// A segmentation rules language resource: its break rules and whether they split sentences
    /// or paragraphs.
    /// </summary>
    public class SegmentationRulesResourceRequest : RestLanguageResource
    {
        public List<SegmentationRuleRequest> Rules { get; set; }

        /// <summary>
        /// Sent as the enum member name, not its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public SegmentationRulesType RulesType { get; set; }
    }
}
