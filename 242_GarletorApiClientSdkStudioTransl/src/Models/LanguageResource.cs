/*
 * Turns JSON into the right subclass of LanguageResourceModel. The converter attached to that
 * class buffers each object, reads its type name, picks a subclass instance and then fills it from
 * the buffered JSON. Writing falls back to the serializer's default handling, and
 * LanguageResourceModel holds the fields every subclass shares.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.Recognizers;
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.RequestModels.SegmentationRules;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels;

namespace Garletor.ApiClientSdk.StudioTranslationBFF.Models
{
    internal class LanguageResourceConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Not reached while CanWrite is false, since Newtonsoft.Json then writes with its
            // default handling.
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The whole object is buffered because the type name may follow other properties, and
            // Populate below reads the same JSON again.
            var jObject = JObject.Load(reader);

            // Lowercase "type" wins over "Type"; Enum.Parse is case-sensitive and throws for a
            // name that is not a LanguageResourceType member.
            var type = (LanguageResourceType)Enum.Parse(typeof(LanguageResourceType), (jObject["type"] ?? jObject["Type"]).Value<string>());
            LanguageResourceModel target;
            switch (type)
            {
                // Example: {"type":"Abbreviations","items":["e.g."]} yields a WordListModel whose
                // Items holds one entry; Variables and OrdinalFollowers take the same path.
                case LanguageResourceType.Variables:
                case LanguageResourceType.Abbreviations:
                case LanguageResourceType.OrdinalFollowers:
                    target = new WordListModel();
                    break;
                case LanguageResourceType.SegmentationRules:
                    target = new SegmentationRulesModel();
                    break;
                // Each recognizer kind gets a RecognizerResourceResponse typed with its own
                // definition class, so Definition and DefinitionsData deserialize to that shape.
                case LanguageResourceType.MeasurementRecognizer:
                    target = new RecognizerResourceResponse<MeasurementRecognizerDefinition>();
                    break;
                case LanguageResourceType.NumberRecognizer:
                    target = new RecognizerResourceResponse<NumberRecognizerDefinition>();
                    break;
                case LanguageResourceType.DateTimeRecognizer:
                    target = new RecognizerResourceResponse<DateTimeRecognizerDefinition>();
                    break;
                case LanguageResourceType.CurrencyRecognizer:
                    target = new RecognizerResourceResponse<CurrencyRecognizerDefinition>();
                    break;
                default:
                    // Reached for enum members that parse but have no case above.
                    throw new InvalidOperationException("Unknown language resource type");
            }

            // Populate fills the instance chosen here rather than having the serializer create
            // one, so the subclass choice stands.
            serializer.Populate(jObject.CreateReader(), target);
            return target;
        }

        public override bool CanConvert(Type objectType)
        {
            // Matches the base type exactly.
            return objectType == typeof(LanguageResourceModel);
        }

        public override bool CanWrite => false;
    }

    /// <summary>
    /// A language resource encapsulates a resource used by a translation service,
    /// such as a term list, segmentation rules or recognized entities
    /// </summary>
    [JsonConverter(typeof(LanguageResourceConverter))]
    public class LanguageResourceModel
    {
        [JsonProperty("languageResourceId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceId { get; set; }

        [JsonProperty("languageResourceTemplateId", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceTemplateIdd { get; set; }

        [JsonProperty("cultureName", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string CultureName { get; set; }

        /// <summary>
        /// Holds the same type name the converter reads to pick the subclass.
        /// </summary>
        [JsonProperty("type", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// string data associated with the language resource- could be structured e.g. XML or JSON containing segmentation rules or a recognizer definition, or free text consisting of a simple list of terms
        /// </summary>
        [JsonProperty("data", Required = Required.Default, NullValueHandling = NullValueHandling.Ignore)]
        public string Data { get; set; }
    }
}
