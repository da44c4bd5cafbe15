/*
 * Carries only a task id and its downloadable files; a null Files is omitted on write, and a
 * missing "files" key leaves it null on read.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    public class TaskDownloadLightModel
    {
        [JsonProperty("id", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Id { get; set; }

        [JsonProperty("files", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<DownloadProjectLightFile> Files { get; set; }
    }
}
