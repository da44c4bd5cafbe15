using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// A locked concept's new raw XML.
    /// </summary>
    public class EditConceptXmlRequest
    {
        [JsonProperty("conceptXml")]
        public string ConceptXml { get; set; }
    }
}
