/*
 * Returns a token together with the account User and a details map. The details values stay raw
 * JSON tokens because the dictionary is non-generic.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Identity
{
    public class LoginResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("user")]
        public Account.User User { get; set; }

        [JsonProperty("details")]
        public IDictionary Details { get; set; }
    }
}
