using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.AccountUsers
{
    /// <summary>
    /// A confirmation an account user has to approve or reject.
    /// </summary>
    public class ConfirmationOutput
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("accountUserId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AccountUserId { get; set; }

        [JsonProperty("status", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Status { get; set; }

        [JsonProperty("expiration", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Expiration { get; set; }
    }
}
