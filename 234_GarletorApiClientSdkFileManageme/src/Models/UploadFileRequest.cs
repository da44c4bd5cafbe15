using Newtonsoft.Json;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;

namespace Garletor.ApiClientSdk.FileManagement.Models
{
    /// <summary>
    /// This endpoint allows you to create the permanent storage into GCS.  The SID field specified in multipart form:  ***SID: {{session token}}***  Or, likewise if you are uploading with an API key  ***apiKey: {{api Key}}***
    /// </summary>
    [GeneratedCode("NJsonSchema", "10.0.22.0 (Newtonsoft.Json v11.0.0.0)")]
    public class UploadFileRequest
    {
        [JsonProperty("SID", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string SID { get; set; }

        [JsonProperty("apiKey", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ApiKey { get; set; }

        [JsonProperty("token", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Token { get; set; }

        [JsonProperty("serviceToken", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ServiceToken { get; set; }

        [JsonProperty("callbackEndpoint", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CallbackEndpoint { get; set; }

        [JsonProperty("callbackParameters", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CallbackParameters { get; set; }

        [JsonProperty("file", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<object> File { get; set; }

        [JsonProperty("projectId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string ProjectId { get; set; }

        [JsonProperty("encodedFilename", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string EncodedFilename { get; set; }

        [JsonProperty("encoding", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Encoding { get; set; }

        [JsonProperty("version", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Version { get; set; }

        [JsonProperty("unzipFlag", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public bool? UnzipFlag { get; set; }
    }
}
