using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net;

namespace Garletor.ApiClientSdk.Accounts.Model
{
    /// <summary>
    /// Item of the account list returned by GetAccountsAsync.
    /// </summary>
    public class BusinessAccountTO
    {
        /// <summary>
        /// The fallback name stays in place when the reply gives a null or empty oosAccountName.
        /// </summary>
        private string _name = "Cloud Account";

        [JsonProperty("accountId")]
        public string Id { get; set; }

        [JsonProperty("oosAccountName")]
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                // An empty or null value is ignored, so once a real name is set it can never be
                // cleared.
                if (string.IsNullOrEmpty(value))
                {
                    return;
                }

                _name = value;
            }
        }

        // The oosAccountName can contain escaped names.   To use in the UI
        // these should be decoded first.
        public string DecodedName
        {
            get
            {
                // For example, the stored text "A &amp; B" is returned as "A & B".
                return WebUtility.HtmlDecode(this.Name);
            }
        }

        [JsonProperty("oosAccountId")]
        public string OosId { get; set; }

        [JsonProperty("membership")]
        public string Membership { get; set; }

        [JsonProperty("scopes")]
        public ICollection<string> Scopes { get; set; }
    }
}
