/*
 * Sends one email address under the "email" key as a JSON body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Identity
{
    public class SendResetPasswordEmailRequest
    {
        [JsonProperty("email")]
        public string Email { get; set; }
    }
}
