using System.Collections.Generic;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// The XML of several concepts fetched at once.
    /// </summary>
    public class ConceptXmlBatchResponse
    {
        [JsonProperty("items")]
        public List<ConceptXmlDto> Items { get; set; }
    }
}
