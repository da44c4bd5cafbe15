using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioBFF.Models;

namespace Garletor.ApiClientSdk.StudioBFF.ResponseModels
{
    /// <summary>
    /// Represents result model for response of get applicable outcomes for a task
    /// </summary>
    public class TaskApplicableOutcomesResponse
    {
        /// <summary>
        /// A list of outcome id
        /// </summary>
        [JsonProperty(PropertyName = "items", Required = Required.Always)]
        public ICollection<CustomOutcomeModel> Items { get; set; }

        /// <summary>
        /// Count of outcome list
        /// </summary>
        [JsonProperty(PropertyName = "itemsCount", Required = Required.Always)]
        public int ItemsCount { get; set; }
    }
}
