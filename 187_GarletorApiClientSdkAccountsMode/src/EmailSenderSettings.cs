/*
 * Sender address and display name within EmailSettings; both are kept as sent and are null when
 * missing.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class EmailSenderSettings
    {
        [JsonProperty("senderAddress", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SenderAddress { get; set; }

        [JsonProperty("senderDisplayName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SenderDisplayName { get; set; }
    }
}
