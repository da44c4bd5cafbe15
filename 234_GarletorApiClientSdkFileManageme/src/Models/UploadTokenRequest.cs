/*
 * Body of CreateUploadTokenAsync; leaving FileConstraints null drops the fileConstraints key when
 * serialized.
 */
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    public class UploadTokenRequest
    {
        [JsonProperty("fileConstraints", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public FileConstraints FileConstraints { get; set; }
    }
}
