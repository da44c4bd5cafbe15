/*
 * Wraps the list of sort criteria for a search, and a null list is left out of the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels
{
    /// <summary>
    /// How search results are sorted.
    /// </summary>
    public class SortSpecification
    {
        /// <summary>
        /// Each Criteria holds a field name and a direction, both free strings that are not checked
        /// here.
        /// </summary>
        [JsonProperty("criteria", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<Criteria> Criteria { get; set; }
    }
}
