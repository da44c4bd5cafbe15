using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.DataHubImport.Model
{
    /// <summary>
    /// Batched Events Object
    /// </summary>
    public class BatchedEvents
    {
        /// <summary>
        /// Originating system
        /// </summary>
        [JsonProperty("originatingSystem", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string OriginatingSystem { get; set; }

        /// <summary>
        /// Entity Name
        /// </summary>
        [JsonProperty("entityName", Required = Required.Always, NullValueHandling = NullValueHandling.Ignore)]
        public string EntityName { get; set; }

        /// <summary>
        /// Base Events Collection
        /// </summary>
        [JsonProperty("events", Required = Required.Always)]
        public ICollection<BaseEvent> Events { get; set; }
      }
}
