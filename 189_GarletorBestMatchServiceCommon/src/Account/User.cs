/*
 * Holds a user profile that Newtonsoft.Json maps to and from camelCase JSON property names. All
 * members are plain settable properties with no validation.
 */
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;

namespace Garletor.BestMatchService.Common.Account
{
    public class User
    {
        [JsonProperty(PropertyName = "firstName")]
        public string FirstName { get; set; }

        [JsonProperty(PropertyName = "lastName")]
        public string LastName { get; set; }

        [JsonProperty(PropertyName = "phoneNumber")]
        public string PhoneNumber { get; set; }

        [JsonProperty(PropertyName = "isoCountryCode")]
        public string IsoCountryCode { get; set; }

        [JsonProperty(PropertyName = "email")]
        public string Email { get; set; }

        [JsonProperty(PropertyName = "password")]
        public string Password { get; set; }

        /// <summary>
        /// A non-generic IList, so the element type of attached accounts is not fixed by this
        /// class.
        /// </summary>
        [JsonProperty(PropertyName = "attachedAccountsList")]
        public IList AttachedAccountsList { get; set; }

        [JsonProperty(PropertyName = "companyName")]
        public string CompanyName { get; set; }
    }

}
