/*
 * JSON model of file constraints: an optional size as int?, a list of type strings and an SID
 * string. Every property is optional and omitted from the output when null.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
  public class FileConstraints 
  {

        [JsonProperty("size", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public int? Size { get; set; }

        [JsonProperty("types", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public System.Collections.Generic.ICollection<string> Types { get; set; }

        [JsonProperty("SID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SID { get; set; }
    }
}
