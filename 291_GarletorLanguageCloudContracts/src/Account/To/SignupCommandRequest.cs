/*
 * Defines the signup request and two responses. The request sends a User plus an existingOOSUser
 * flag, which defaults to false when unset. The responses return either the signed-up user or a
 * single Country, each under one wrapped JSON key.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Profile;

namespace Garletor.LanguageCloud.Contracts.Account.To
{
    public class SignupCommandRequest
    {
        [JsonProperty("user")]
        public User User { get; set; }

        [JsonProperty("existingOOSUser")]
        public bool ExistingOOSUser { get; set; }
    }

    public class UserSignupResponse
    {
        [JsonProperty("user")]
        public User User { get; set; }
    }

    public class CountryResponse
    {
        [JsonProperty("country")]
        public Common.Country Country { get; set; }
    }
}
