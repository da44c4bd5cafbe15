/*
 * One service that an account user provides, with its name, service type id and the language
 * directions it covers. Lists of these fill AccountUserProfileTo.Services. Every field is
 * optional, and null fields are dropped when serialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.AccountUsers.Model
{
    public class ProvidedServiceTo
    {
        /// <summary>
        /// Name of the service
        /// </summary>
        [JsonProperty(PropertyName = "name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Description of the service
        /// </summary>
        [JsonProperty(PropertyName = "description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// The service type of the service
        /// </summary>
        [JsonProperty(PropertyName = "serviceTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceTypeId { get; set; }

        /// <summary>
        /// Each entry is one source-target direction. A null list is left out of the JSON, while an
        /// empty list is sent as [].
        /// </summary>
        [JsonProperty(PropertyName = "languagePairs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageDirectionTo> LanguagePairs { get; set; }

    }
}
