/*
 * Groups sender and invitation email settings under AccountUISettings. Either nested object is
 * null when its key is absent, so check it before reading deeper.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class EmailSettings
    {
        [JsonProperty("emailSenderSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public EmailSenderSettings EmailSenderSettings { get; set; }

        [JsonProperty("invitationEmailSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public InvitationEmailSettings InvitationEmailSettings { get; set; }
    }
}
