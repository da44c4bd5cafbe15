using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// Settings for the tag check, sent and received as JSON. NullValueHandling.Ignore has no
    /// effect on the bool and Severity members because they can never be null, so every one of them
    /// is always written. A missing JSON member leaves the default in place: false for the flags
    /// and the zero value of Severity.
    /// </summary>
    public class TagVerifierSettings
    {
        /// <summary>
        /// get or set if formatting tags should be verified 
        /// </summary>
        [JsonProperty("ignoreFormattingTags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreFormattingTags { get; set; }

        /// <summary>
        /// get or set if segments in TQA document the fully locked state should skipped
        /// </summary>
        [JsonProperty("ignoreLockedSegments", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreLockedSegments { get; set; }

        /// <summary>
        /// get or set if NBSPs should be checked 
        /// </summary>
        [JsonProperty("ignoreNonBreakingSpace", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IgnoreNonBreakingSpace { get; set; }

        /// <summary>
        /// get or set the assigned severity level for deleted tag errors
        /// </summary>
        [JsonProperty("deletedTagsErrorLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity DeletedTagsErrorLevel { get; set; }

        /// <summary>
        /// get or set the assigned severity level for space around tag errors
        /// </summary>
        [JsonProperty("spaceAroundTagsErrorLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity SpaceAroundTagsErrorLevel { get; set; }

        /// <summary>
        /// get or set if TagVerifier should check for deleted tags
        /// </summary>
        [JsonProperty("checkForDeletedTags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckForDeletedTags { get; set; }

        /// <summary>
        /// get or set the assigned severity level for tag order change errors
        /// </summary>
        [JsonProperty("tagOrderChangedErrorLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity TagOrderChangedErrorLevel { get; set; }

        /// <summary>
        /// get or set the assigned severity level for added tag errors
        /// </summary>
        [JsonProperty("addedTagsErrorLevel", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public Severity AddedTagsErrorLevel { get; set; }

        /// <summary>
        /// get or set if TagVerifier should check for added tags
        /// </summary>
        [JsonProperty("checkForAddedTags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckForAddedTags { get; set; }

        /// <summary>
        /// get or set if TagVerifier should check if the tag order has been changed
        /// </summary>
        [JsonProperty("checkForTagOrderChange", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckForTagOrderChange { get; set; }

        /// <summary>
        /// true if spaces around tags should be checked, otherwise false.
        /// </summary>
        /// <remarks>
        /// other whitespace (line breaks, tabs) is always checked.
        /// </remarks>
        [JsonProperty("checkSpaceAroundTags", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool CheckSpaceAroundTags { get; set; }
    }
}
