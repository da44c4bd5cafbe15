/*
 * Holds the name, code and value read from a JSON error detail. ToString folds all three into a
 * single readable line.
 */
using Newtonsoft.Json;

namespace Garletor.LanguageCloud.TerminologyProvider.Authentication.Exceptions
{
    public class ExceptionResponseDetails
    {
        [JsonProperty(PropertyName = "name")]
        public string Name { get; set; }

        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        [JsonProperty(PropertyName = "value")]
        public string Value { get; set; }

        /// <summary>
        /// A null field prints as empty, so {null, "x", null} gives "Name: , Code: x, Value: ".
        /// </summary>
        public override string ToString()
        {
            return $"Name: {Name}, Code: {Code}, Value: {Value}";
        }
    }
}
