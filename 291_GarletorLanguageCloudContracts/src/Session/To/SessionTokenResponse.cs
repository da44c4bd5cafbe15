/*
 * Reads a single string from the "token" key of a session response.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Session.To
{
    public class SessionTokenResponse
    {
        [JsonProperty("token")]
        public string Token { get; set; }
    }
}
