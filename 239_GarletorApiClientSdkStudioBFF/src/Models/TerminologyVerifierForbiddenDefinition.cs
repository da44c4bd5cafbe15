using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// One attribute name and value pair used to mark terms as forbidden. Both are left out of the
    /// output when null.
    /// </summary>
    public class TerminologyVerifierForbiddenDefinition
    {
        /// <summary>
        /// Gets or sets term's attribute to check.
        /// </summary>
        [JsonProperty("attributeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AttributeName { get; set; }

        /// <summary>
        /// Gets or sets term's attribute value to check.
        /// </summary>
        [JsonProperty("attributeValue", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string AttributeValue { get; set; }
    }
}
