using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// One page of the termbases the user can see; Count is the total.
    /// </summary>
    public class TermbasesResponseModel
    {
        [JsonProperty("items")]
        public List<TermbaseDefinition> Items { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }
    }
}
