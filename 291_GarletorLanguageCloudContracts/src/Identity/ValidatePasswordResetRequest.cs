/*
 * Carries a timestamp, a user id and a hash under PascalCase keys. ChangePasswordRequest inherits
 * all three and adds newPassword, so its JSON holds four keys.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Identity
{
    public class ValidatePasswordResetRequest
    {
        [JsonProperty("Timestamp")]
        public string Timestamp { get; set; }

        /// <summary>
        /// UserId is an int, so an unset value is sent as 0.
        /// </summary>
        [JsonProperty("UserId")]
        public int UserId { get; set; }

        [JsonProperty("Hash")]
        public string Hash { get; set; }
        
    }

    public class ChangePasswordRequest : ValidatePasswordResetRequest
    {
        [JsonProperty("newPassword")]
        public string NewPassword { get; set; }

    }
}
