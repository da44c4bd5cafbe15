/*
 * Request body that lists uploaded files to process as an untyped list of ids under fileIds.
 */
using System.Collections;
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.Contracts.Job.To.Commons
{
    public class ProcessUploadFilesRequest
    {
        [JsonProperty(PropertyName = "fileIds")]
        public IList FileIds { get; set; }
    }
}
