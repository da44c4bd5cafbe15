/*
 * One result in a version-two reply: the tagged source, a TaggedContent for applied terminology,
 * and the TranslationV2 proposals for it. Each of the three stays null when the JSON omits it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.Translation.Model
{
    public class TranslationResult2
    {
        [JsonProperty("source", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent Source { get; set; }

        [JsonProperty("appliedTerminology", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public TaggedContent AppliedTerminology { get; set; }

        [JsonProperty("translations", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<TranslationV2> Translations { get; set; }

    }
}
