using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Terminology verifier model
    /// </summary>
    public class TerminologyVerifierSettings
    {
        /// <summary>
        /// If the terminology verifier is enabled or not.
        /// </summary>
        [JsonProperty("enabled", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool Enabled { get; set; }

        /// <summary>
        /// The termbase used to validate the target text.
        /// </summary>
        [JsonProperty("preferredTermbaseId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PreferredTermbaseId { get; set; }

        /// <summary>
        /// If the untranslated recognized terms are validated or not.
        /// </summary>
        [JsonProperty("checkNonUsage", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckNonUsage { get; set; }

        /// <summary>
        /// The severity assigned to a recognized term that not appears in target.
        /// </summary>
        [JsonProperty("nonUsageSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity NonUsageSeverity { get; set; }

        /// <summary>
        /// If the forbidden terms are validated or not.
        /// </summary>
        [JsonProperty("checkForbidden", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckForbidden { get; set; }

        /// <summary>
        /// The severity assigned for forbidden term.
        /// </summary>
        [JsonProperty("forbiddenSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity ForbiddenSeverity { get; set; }

        /// <summary>
        /// If the untranslated words and placeholders are validated or not.
        /// </summary>
        [JsonProperty("checkWithoutTarget", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckWithoutTarget { get; set; }

        /// <summary>
        /// The severity assigned to a term withoutTarget.
        /// </summary>
        [JsonProperty("withoutTargetSeverity", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity WithoutTargetSeverity { get; set; }

        /// <summary>
        /// Gets or sets the definitions of Forbidden
        /// </summary>
        [JsonProperty("forbiddenDefinitions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public List<TerminologyVerifierForbiddenDefinition> ForbiddenDefinitions { get; set; }

        ///<summary>
        /// If the PerfectMatch segments are validated or not.
        /// </summary>
        [JsonProperty("excludePerfectMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludePerfectMatch { get; set; }

        /// <summary>
        /// If the ExactMatch segments are validated or not.
        /// </summary>
        [JsonProperty("excludeExactMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeExactMatch { get; set; }

        /// <summary>
        /// If the FuzzyMatch segments are validated or not.
        /// </summary>
        [JsonProperty("excludeFuzzyMatch", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool ExcludeFuzzyMatch { get; set; }

        /// <summary>
        /// An int, so a missing key reads as 0. It is always written, because a non-nullable value
        /// is never null.
        /// </summary>
        [JsonProperty("excludeFuzzyMatchDownTo", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int ExcludeFuzzyMatchDownTo { get; set; }

        /// <summary>
        /// If the fully locked segment should be ignored
        /// </summary>
        [JsonProperty("ignoreLockedSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreLockedSegments { get; set; }

        /// <summary>
        /// Gets or sets the enable two letter term recognition.
        /// </summary>
        [JsonProperty("enableTwoLetterTermRecognition", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool EnableTwoLetterTermRecognition { get; set; }
    }
}
