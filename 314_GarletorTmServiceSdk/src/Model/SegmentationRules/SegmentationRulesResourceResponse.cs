/*
 * Extends a language resource with its segmentation rules and their type for JSON exchange.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.TmService.Sdk.Model.SegmentationRules
{
    public class SegmentationRulesResourceResponse : RestLanguageResource
    {
        /// <summary>
        /// A null or empty-default Rules value is left out of the JSON.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore, NullValueHandling = NullValueHandling.Ignore)]
        public List<SegmentationRuleResponse> Rules { get; set; }


        /// <summary>
        /// RulesType is always written, even at its default, as the enum name rather than a number.
        /// </summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Include)]
        [JsonConverter(typeof(StringEnumConverter))]
        public SegmentationRulesType RulesType { get; set; }
    }
}
