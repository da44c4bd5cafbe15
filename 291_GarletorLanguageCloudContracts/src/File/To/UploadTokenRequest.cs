/*
 * Nests a FileConstraints object under the "fileConstraints" key. The constraints hold a long
 * size, an untyped list of types and a string.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File.To
{
    public class UploadTokenRequest
    {
        [JsonProperty("fileConstraints")]
        public FileConstraints FileConstraints { get; set; }
    }

    public class FileConstraints
    {
        [JsonProperty("size")]
        public long Size { get; set; }

        [JsonProperty("types")]
        public IList Types { get; set; }

        /// <summary>
        /// The key is written in upper case exactly as given.
        /// </summary>
        [JsonProperty("SID")]
        public string SID { get; set; }
    }

}
