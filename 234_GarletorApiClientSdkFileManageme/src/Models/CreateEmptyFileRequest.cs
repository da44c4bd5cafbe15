/*
 * Body for CreateEmptyFileAsync, carrying only encodedFileName, which is omitted from the JSON
 * when null.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class CreateEmptyFileRequest 
  {

        [JsonProperty("encodedFileName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EncodedFileName { get; set; }
    }
}
