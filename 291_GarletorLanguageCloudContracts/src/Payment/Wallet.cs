/*
 * Describes a profile's wallet for JSON: a long credit value, its state, transaction descriptions
 * and the last payment timestamp. Both longs read as 0 when their keys are absent.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Payment
{
   public class Wallet
    {
        [JsonProperty("profileId")]
        public string ProfileId { get; set; }

        [JsonProperty("realCredit")]
        public long RealCredit { get; set; }

        [JsonProperty("currentState")]
        public WalletState CurrentState { get; set; }

        [JsonProperty("transDesc")]
        public string TransDesc { get; set; }

        [JsonProperty("extTransDesc")]
        public string ExtTransDesc { get; set; }

        [JsonProperty("lastPaymentTimestamp")]
        public long LastPaymentTimestamp { get; set; }
    }
}
