/*
 * Models the error body a server returns; Details is read through a converter that accepts either
 * an array of objects or a single string.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Garletor.ApiClientSdk.Core.Models
{
    public class Details
    {
        public string Name { get; set; }

        public string Code { get; set; }

        public string Value { get; set; }
    }

    public class ApiErrorResponse
    {
        public string Message { get; set; }

        public string ErrorCode { get; set; }

        public int? StatusCode { get; set; }

        [JsonConverter(typeof(ErrorDetailsConverter))]
        public List<Details> Details { get; set; }
    }

    public class ErrorDetailsConverter : JsonConverter<List<Details>>
    {
        public override void WriteJson(JsonWriter writer, List<Details> value, JsonSerializer serializer)
        {
            throw new System.InvalidOperationException();
        }

        public override List<Details> ReadJson(JsonReader reader, System.Type objectType, List<Details> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            // A bare string such as "details": "bad id" becomes one entry whose Value is "bad id"
            // and whose Name and Code are null; any other token is deserialized as a list.
            if (reader.TokenType == JsonToken.String)
                return new List<Details> { new Details { Value = (string)reader.Value } };
            return serializer.Deserialize<List<Details>>(reader);
        }
    }
}
