using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// A concept to add in its raw XML form; an incomplete one is stored as invalid.
    /// </summary>
    public class AddConceptXmlRequest
    {
        [JsonProperty("conceptXml")]
        public string ConceptXml { get; set; }

        [JsonProperty("isComplete")]
        public bool IsComplete { get; set; }
    }
}
