/*
 * Sends a single FileWordCountDetailsV2 object, not a list, under filesDetails.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.V2
{
    public class AddFilesDetailsRequestV2
    {
        [JsonProperty(PropertyName = "filesDetails")]
        public FileWordCountDetailsV2 FilesDetails { get; set; }
    }
}
