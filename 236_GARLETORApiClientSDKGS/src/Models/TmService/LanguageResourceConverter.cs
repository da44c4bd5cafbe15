/*
 * Reads a JSON object into the concrete RestLanguageResource subclass named by its type field.
 * ReadJson first loads the whole object, so the type can be inspected before any instance exists.
 * It then creates the matching subclass and lets the serializer fill that instance's properties
 * from the loaded tokens. Writing is switched off, so these objects are serialized the default
 * way.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace GARLETOR.ApiClientSDK.GS.Models.TmService
{
    internal class LanguageResourceConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var obj = JObject.Load(reader);
            // The lowercase key is checked first, then the capitalized one; Enum.Parse is
            // case-sensitive here, so "abbreviations" throws while "Abbreviations" maps to
            // WordListResource.
            var type = (RestLanguageResourceType)Enum.Parse(typeof(RestLanguageResourceType), (obj["type"] ?? obj["Type"]).Value<string>());
            RestLanguageResource target;
            // Variables, Abbreviations and OrdinalFollowers share one word list shape, while each
            // recognizer type gets a response wrapper typed by its definition, so NumberRecognizer
            // becomes RecognizerResourceResponse<NumberRecognizerDefinition>; any other parsed
            // value, such as a numeric string with no case here, throws.
            switch (type)
            {
                case RestLanguageResourceType.Variables:
                case RestLanguageResourceType.Abbreviations:
                case RestLanguageResourceType.OrdinalFollowers:
                    target = new WordListResource();
                    break;
                case RestLanguageResourceType.SegmentationRules:
                    target = new SegmentationRulesResourceRequest();
                    break;
                case RestLanguageResourceType.MeasurementRecognizer:
                    target = new RecognizerResourceResponse<MeasurementRecognizerDefinition>();
                    break;
                case RestLanguageResourceType.NumberRecognizer:
                    target = new RecognizerResourceResponse<NumberRecognizerDefinition>();
                    break;
                case RestLanguageResourceType.DateTimeRecognizer:
                    target = new RecognizerResourceResponse<DateTimeRecognizerDefinition>();
                    break;
                case RestLanguageResourceType.CurrencyRecognizer:
                    target = new RecognizerResourceResponse<CurrencyRecognizerDefinition>();
                    break;
                default:
                    throw new InvalidOperationException("Unknown language resource type");
            }
            // populate the object fully
            serializer.Populate(obj.CreateReader(), target);
            // return object
            return target;
        }

        /// <summary>
        /// Only the exact base type matches, so properties declared as a concrete subclass are read
        /// without this converter.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(RestLanguageResource);
        }

        /// <summary>
        /// Because this is false, the serializer never calls WriteJson, and its exception is not
        /// reached.
        /// </summary>
        public override bool CanWrite => false;
    }
}
