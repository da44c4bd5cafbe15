/*
 * Holds one name, code and value entry of an API error body, mapped from lower-case JSON keys. Its
 * `ToString` supplies each segment when the parent error joins its details.
 */
using Newtonsoft.Json;

namespace Garletor.BestMatchServiceStudioIntegration.Common
{
    internal class ExceptionResponseDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        public override string ToString()
        {
            return $"Name: {Name}, Code: {Code}, Value: {Value}";
        }
    }
}
