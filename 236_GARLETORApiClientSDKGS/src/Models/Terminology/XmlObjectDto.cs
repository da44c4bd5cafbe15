using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    /// <summary>
    /// An XML document (termbase definition, catalog object or concept) as the service sends it.
    /// </summary>
    public class XmlObjectDto
    {
        [JsonProperty("xmlObject")]
        public string XmlObject { get; set; }
    }
}
