/*
 * Invitation email options nested in EmailSettings: template name, subject, redeem URL and base
 * path. All are plain strings kept as sent and are null when missing.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class InvitationEmailSettings
    {
        [JsonProperty("templateName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string TemplateName { get; set; }

        [JsonProperty("subject", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Subject { get; set; }

        /// <summary>
        /// Nothing here checks that this is a well-formed URL.
        /// </summary>
        [JsonProperty("redeemUrl", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string RedeemUrl { get; set; }

        [JsonProperty("basePath", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string BasePath { get; set; }
    }
}
