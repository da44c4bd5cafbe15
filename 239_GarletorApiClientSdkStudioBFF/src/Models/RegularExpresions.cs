/*
 * Regular-expression check of the QA checker: a CheckRegEx flag, its severity, and the list of
 * RegExRule entries, with the list omitted from JSON when null. QACheckerSettings and
 * QACheckerLanguageDirectionSettings refer to this type under this spelling.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class RegularExpresions
    {
        [JsonProperty("checkRegEx", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckRegEx { get; set; }

        [JsonProperty("regExSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity RegExSeverity { get; set; }

        [JsonProperty("regExList", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<RegExRule> RegExList { get; set; }
    }
}
