/*
 * Adds an untyped texts list to the shared language, format, domain and termbase fields.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Mtproxy.To
{
    public class ArrayTranslationRequest : GenericTranslationRequest
    {
        [JsonProperty(PropertyName = "texts")]
        public IList Texts { get; set; }
    }
}
