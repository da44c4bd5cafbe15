using System;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    /// <summary>
    /// Identifies a memory to search and the penalty applied to its matches.
    /// </summary>
    public class TranslationMemoryInfo
    {
        /// <summary>
        /// Both properties are required; deserialization fails if either is missing.
        /// </summary>
        [JsonProperty(Required = Required.Always)]
        public Guid TranslationMemoryId { get; set; }
        [JsonProperty(Required = Required.Always)]
        public int Penalty { get; set; }
    }
}
