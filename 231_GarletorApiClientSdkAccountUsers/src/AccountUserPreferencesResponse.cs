using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// The preferences of an account user as stored.
    /// </summary>
    public class AccountUserPreferencesResponse
    {
        [JsonProperty("accountUserId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountUserId { get; set; }

        [JsonProperty("language", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Language { get; set; }

        [JsonProperty("timeZone", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TimeZone { get; set; }
    }
}
