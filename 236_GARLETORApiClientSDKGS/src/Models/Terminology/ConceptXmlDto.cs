using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// The XML of one concept, as the concept XML routes send it.
    /// </summary>
    public class ConceptXmlDto
    {
        [JsonProperty("conceptId")]
        public int ConceptId { get; set; }

        [JsonProperty("conceptXml")]
        public string ConceptXml { get; set; }
    }
}
