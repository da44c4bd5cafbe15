/*
 * Details of a file: its name, file type id and file type name, and a list of version entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Projects.Models
{
    public class FileDetailsResponse
    {
        /// <summary>
        /// Stays null, not empty, when the versions key is absent, so check it before enumerating.
        /// </summary>
        [JsonProperty("versions", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<FileVersionDetails> Versions { get; set; }

        [JsonProperty("fileTypeName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileTypeName { get; set; }
        [JsonProperty("fileTypeId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string FileTypeId { get; set; }
        [JsonProperty("name", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }
    }
}
