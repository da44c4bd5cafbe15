/*
 * Same shape as AddFilesDetailsRequestV2: one FileWordCountDetailsV2 object under filesDetails.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class UpdateFilesDetailsRequestV2
    {
        [JsonProperty(PropertyName = "filesDetails")]
        public FileWordCountDetailsV2 FilesDetails { get; set; }
    }
}
