/*
 * Adds account users and custom attributes to ProjectModel and serves as the shared base of
 * ProjectModelDownload and ProjectModelSync. Both lists are optional and are omitted from JSON
 * when null.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class ProjectSyncDownloadBaseModel : ProjectModel
    {
        [JsonProperty("accountUsers", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<AccountUser> AccountUsers { get; set; }

        [JsonProperty("customAttributes", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public IList<CustomAttribute> CustomAttributes { get; set; }
    }
}
