/*
 * Maps the JSON account object onto settable properties, each bound to its key by JsonProperty.
 * AccountDetails nests one of these.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    public class Account
    {
        [JsonProperty("id", NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        /// <summary>
        /// NullValueHandling.Ignore skips a JSON null here, so a null or absent deleted value
        /// leaves false instead of failing the bool conversion.
        /// </summary>
        [JsonProperty("deleted", NullValueHandling = NullValueHandling.Ignore)]
        public bool Deleted { get; set; }

        /// <summary>
        /// Dates stay as the raw strings sent; nothing here parses them or checks their format.
        /// </summary>
        [JsonProperty("creationDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreationDate { get; set; }

        [JsonProperty("lastModifiedDate", NullValueHandling = NullValueHandling.Ignore)]
        public string LastModifiedDate { get; set; }

        [JsonProperty("companyName", NullValueHandling = NullValueHandling.Ignore)]
        public string CompanyName { get; set; }

        [JsonProperty("phoneNumber", NullValueHandling = NullValueHandling.Ignore)]
        public string PhoneNumber { get; set; }

        [JsonProperty("oosAccountId", NullValueHandling = NullValueHandling.Ignore)]
        public string OosAccountId { get; set; }

        [JsonProperty("contactEmail", NullValueHandling = NullValueHandling.Ignore)]
        public string ContactEmail { get; set; }

        /// <summary>
        /// An absent or null accountType leaves the enum default, REGULAR.
        /// </summary>
        [JsonProperty("accountType", NullValueHandling = NullValueHandling.Ignore)]
        public AccountType AccountType { get; set; }

        [JsonProperty("oosAccountName", NullValueHandling = NullValueHandling.Ignore)]
        public string OosAccountName { get; set; }

        [JsonProperty("allowWebhooks", NullValueHandling = NullValueHandling.Ignore)]
        public bool AllowWebhooks { get; set; }

        [JsonProperty("suppressEmails", NullValueHandling = NullValueHandling.Ignore)]
        public bool SuppressEmails { get; set; }
    }
}
