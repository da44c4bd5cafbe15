/*
 * Carries one outcome option between client and service as JSON, with null properties left out
 * when written and null JSON values skipped when read.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// An outcome a task of a type can complete with.
    /// </summary>
    public class CustomOutcomeModel
    {
        [JsonProperty("outcome", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Outcome { get; set; }

        /// <summary>
        /// Nullable, so an unset value is omitted from the JSON rather than sent as false.
        /// </summary>
        [JsonProperty("isDefault", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? IsDefault { get; set; }

        /// <summary>
        /// Not nullable: always written, as false when never set, and a JSON null leaves it false.
        /// </summary>
        [JsonProperty("isCommentRequired", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsCommentRequired { get; set; }
    }
}
