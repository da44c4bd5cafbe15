/*
 * Response body of a finished batch operation, read with Newtonsoft.Json: operationId must be
 * present and non-null or deserialization fails, while errors and status are optional.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace Garletor.BestMatchService.TranslationProvider.BatchTranslation
{

    public class BatchTranslateResponseModel
    {
        [JsonProperty("operationId", Required = Required.Always)]
        public string OperationId { get; set; }

        [JsonProperty("errors", Required = Required.Default)]
        public List<ExceptionResponseDetails> Errors { get; set; }

        [JsonProperty("status", Required = Required.Default)]
        public string Status { get; set; }
    }

}
