/*
 * Request body that looks up projects by a single file id sent as fileId.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class AdminSearchProjectRequest
    {
        [JsonProperty(PropertyName = "fileId")]
        public string FileId { get; set; }
    }
}
