using System.Collections.Generic;
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationMemoryModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.TranslationMemory
{
    /// <summary>
    /// A missing FieldTemplateId means create; giving one means update that template.
    /// </summary>
    public class TmFieldTemplateRequest
    {
        /// <summary>
        /// If creating a new template, omit this field. If modifiying an existing one, provide the id of the template here
        /// This API call allows you to create new translation memory field templates or modify existing ones.
        /// The API needs to know the detail settings of the field template that needs to be managed.
        /// For example, the name of the template, if the TM specific check box was checked or not, etc.
        /// </summary>
        [JsonProperty("fieldTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FieldTemplateId { get; set; }

        /// <summary>
        /// Required.Always makes both serialization and deserialization throw when Name is null.
        /// </summary>
        [JsonProperty("name", Required = Required.Always)]
        public string Name { get; set; }

        [JsonProperty("description", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// used for TM-specific templates
        /// </summary>
        [JsonProperty("isTmSpecific", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool IsTmSpecific { get; set; }

        /// <summary>
        /// Left out of the JSON when null.
        /// </summary>
        [JsonProperty("fields", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FieldsSettings> Fields { get; set; }

        /// <summary>
        /// groupshare user id
        /// </summary>
        [JsonProperty("ownerId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string OwnerId { get; set; }

        /// <summary>
        /// returned from server inidicating the target location
        /// </summary>
        [JsonProperty("location", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }
    }
}
