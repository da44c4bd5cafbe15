/*
 * Wraps a template's general settings under "generalSettings" and omits the key when it is null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectTemplateSettings
    {
        [JsonProperty("generalSettings", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public GeneralSettings GeneralSettings { get; set; }
    }
}
