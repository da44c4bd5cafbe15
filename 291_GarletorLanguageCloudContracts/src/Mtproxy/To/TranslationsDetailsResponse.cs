/*
 * Returns translation details as an untyped list under translationDetails, so elements come back
 * as plain objects.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class TranslationsDetailsResponse
    {
        [JsonProperty(PropertyName = "translationDetails")]
        public IList TranslationDetails { get; set; }
    }
}
