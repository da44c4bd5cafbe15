/*
 * Wraps the "languages" array. Because the property is a non-generic IList, its entries
 * deserialize as JObjects rather than Language instances.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using Profile = Garletor.LanguageCloud.Contracts.Profile;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
    public class LanguagesResponse
    {
        [JsonProperty("languages")]
        public IList Languages { get; set; }
    }
}
