/*
 * Request body carrying the settings groups to attach. When the collection is null, the
 * settingsGroups key is left out entirely.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class AttachSettingsRequest
    {
        [JsonProperty("settingsGroups", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<GroupRequest> SettingsGroups { get; set; }
    }
}
