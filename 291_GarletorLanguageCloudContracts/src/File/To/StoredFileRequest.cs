/*
 * Wraps a StoredFile under the "storedFile" key as a request body.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File.To
{
   public class StoredFileRequest
    {
        [JsonProperty("storedFile")]
        public StoredFile StoredFile { get; set; }
    }
}
