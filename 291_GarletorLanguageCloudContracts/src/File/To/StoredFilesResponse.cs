/*
 * Reads the "storedFiles" array. Its entries are untyped JSON objects, not StoredFile instances,
 * until they are converted.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File.To
{
   public class StoredFilesResponse
    {
        [JsonProperty("storedFiles")]
        public IList StoredFiles { get; set; }
    }
}
