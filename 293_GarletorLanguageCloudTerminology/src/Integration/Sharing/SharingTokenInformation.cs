/*
 * One sharing token with its permission names and expiry.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Integration.Sharing
{
    public class SharingTokenInformation
    {
        [JsonProperty(PropertyName = "sharingToken")]
        public string SharingToken { get; set; }

        [JsonProperty(PropertyName = "permissions")]
        public List<string> Permissions { get; set; }

        /// <summary>
        /// Non-nullable, so a missing "expiration" leaves DateTime.MinValue.
        /// </summary>
        [JsonProperty(PropertyName = "expiration")]
        public DateTime Expiration { get; set; }
    }
}
