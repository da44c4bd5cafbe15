/*
 * Defines two response classes that have the same single "user" key, so either class parses the
 * same JSON.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
    public class ViewUserResponse
    {
        [JsonProperty("user")]
        public User User { get; set; }
    }

    public class ViewUserWithAllFieldsResponse
    {
        [JsonProperty("user")]
        public User User { get; set; }
    }
}
