/*
 * Reads a StoredFile from the "storedFile" key, in the same shape as the request wrapper.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Net.Http;

namespace Garletor.LanguageCloud.Contracts.File.To
{
   public class StoredFileResponse
    {
        [JsonProperty("storedFile")]
        public StoredFile StoredFile { get; set; }
    }


}
