/*
 * Maps one vendor order template from JSON: its identity, pricing model, service type, owning
 * vendor, supported language pairs, and the member, manager and assignee lists built from
 * VendorMemberIds.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Garletor.ApiClientSdk.Vendor.Models
{
    public class VendorOrderTemplate
    {
        /// <summary>
        /// Unlike Vendor, every field here uses Required.Default, so a missing id, name or
        /// description deserializes as null instead of throwing.
        /// </summary>
        [JsonProperty("id", Required = Required.Default)]
        public string Id { get; set; }

        [JsonProperty("name", Required = Required.Default)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default)]
        public string Description { get; set; }

        /// <summary>
        /// The JSON name pricingModelId fills the property PicingModelId; the attribute, not the
        /// property name, decides the mapping.
        /// </summary>
        [JsonProperty("pricingModelId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string PicingModelId { get; set; }

        [JsonProperty("serviceTypeId", Required = Required.Default )]
        public string ServiceTypeId { get; set; }

    

        [JsonProperty("permissions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        [JsonProperty("vendorId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string VendorId { get; set; }

        /// <summary>
        /// These collections stay null when the JSON omits them or sends null, so callers should
        /// check before iterating.
        /// </summary>
        [JsonProperty("languagePairs", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguagePair> LanguagePairs { get; set; }

        [JsonProperty("members", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<VendorMemberIds> Members { get; set; }

        [JsonProperty("managers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<VendorMemberIds> Managers { get; set; }

        [JsonProperty("assignees", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<VendorMemberIds> Assignees { get; set; }
    }



    


}
