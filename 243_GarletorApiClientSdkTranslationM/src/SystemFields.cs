using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Translation.Model
{
    /// <summary>
    /// Gets or Sets SystemFields
    /// </summary>
    public class SystemFields
    {
        /// <summary>
        /// Gets or Sets ChangeDate
        /// </summary>
        [JsonProperty("changeDate", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeDate { get; set; }

        /// <summary>
        /// Gets or Sets ChangeUser
        /// </summary>
        [JsonProperty("changeUser", NullValueHandling = NullValueHandling.Ignore)]
        public string ChangeUser { get; set; }

        /// <summary>
        /// Gets or Sets CreationDate
        /// </summary>
        [JsonProperty("creationDate", NullValueHandling = NullValueHandling.Ignore)]
        public string CreationDate { get; set; }

        /// <summary>
        /// Gets or Sets CreationUser
        /// </summary>
        [JsonProperty("creationUser", NullValueHandling = NullValueHandling.Ignore)]
        public string CreationUser { get; set; }

        /// <summary>
        /// Gets or Sets UseDate
        /// </summary>
        [JsonProperty("useDate", NullValueHandling = NullValueHandling.Ignore)]
        public string UseDate { get; set; }

        /// <summary>
        /// Gets or Sets UseUser
        /// </summary>
        [JsonProperty("useUser", NullValueHandling = NullValueHandling.Ignore)]
        public string UseUser { get; set; }

        /// <summary>
        /// Gets or Sets UseCount
        /// </summary>
        [JsonProperty("useCount", NullValueHandling = NullValueHandling.Ignore)]
        public string UseCount { get; set; }
    }
}
