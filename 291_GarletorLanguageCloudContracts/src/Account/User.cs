/*
 * Describes a user as a JSON contract: names, phone, ISO country code, email, password, company
 * and linked accounts. Every field is nullable, so omitted keys stay null.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.Account
{
   public class User
    {
        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty("isoCountryCode")]
        public string IsoCountryCode { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("password")]
        public string Password { get; set; }

        /// <summary>
        /// This is a non-generic list, so attached accounts come back as JObjects, not Account
        /// instances.
        /// </summary>
        [JsonProperty("attachedAccountsList")]
        public IList AttachedAccountsList { get; set; }

        [JsonProperty("companyName")]
        public string CompanyName { get; set; }
    }
}
