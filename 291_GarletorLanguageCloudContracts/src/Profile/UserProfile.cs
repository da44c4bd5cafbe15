/*
 * Links an account User and a user id with a timezone string and a payment sources list. The
 * nested objects serialize as nested JSON under "user" and "paymentSources".
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using Garletor.LanguageCloud.Contracts.Account;

namespace Garletor.LanguageCloud.Contracts.Profile
{
   public class UserProfile
    {
        [JsonProperty("user")]
        public Account.User User { get; set; }

        [JsonProperty("userId")]
        public string UserId { get; set; }

        [JsonProperty("timezone")]
        public string Timezone { get; set; }

        [JsonProperty("paymentSources")]
        public PaymentSourcesList PaymentSources { get; set; }
    }
}
