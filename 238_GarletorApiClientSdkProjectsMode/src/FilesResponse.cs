/*
 * Lists source files with a count. TotalCount is nullable, so an absent count stays null instead
 * of reading as 0, and SourceFiles stays null, not empty, when missing.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FilesResponse
    {
        [JsonProperty("totalCount", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? TotalCount { get; set; }

        [JsonProperty("sourceFiles", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileResponseDetails> SourceFiles { get; set; }
    }
}
