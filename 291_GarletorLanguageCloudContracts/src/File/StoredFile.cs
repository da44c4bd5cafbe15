/*
 * Describes a stored file for JSON exchange: its name, extension, encoding, size, status, a
 * sandbox flag and related files.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File
{    
    public class StoredFile
    {
        [JsonProperty("fileName")]
        public string FileName { get; set; }

        [JsonProperty("status")]
        public StatusEnum Status { get; set; }

        [JsonProperty("extension")]
        public string Extension { get; set; }

        [JsonProperty("encoding")]
        public string Encoding { get; set; }

        /// <summary>
        /// Size and Sandbox are value types, so a missing key reads as 0 or false.
        /// </summary>
        [JsonProperty("size")]
        public long Size { get; set; }

        [JsonProperty("sandbox")]
        public bool Sandbox { get; set; }

        /// <summary>
        /// Associated files arrive as untyped JSON entries, not as nested StoredFile objects.
        /// </summary>
        [JsonProperty("associatedFiles")]
        public IList AssociatedFiles { get; set; }
    }
}
