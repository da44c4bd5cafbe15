/*
 * Reads the "languageExpertise" JSON object into a non-generic IDictionary, keyed by its JSON
 * property names, with values left untyped.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
   public class ViewLanguageExpertiseResponse
    {
        [JsonProperty("languageExpertise")]
        public IDictionary LanguageExpertise { get; set; }
    }
}
