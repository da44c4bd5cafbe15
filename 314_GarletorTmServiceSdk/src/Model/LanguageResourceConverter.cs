/*
 * Reads a language resource from JSON by first loading the whole object and using its type value
 * to create the matching RestLanguageResource subclass, then copying the remaining properties into
 * that instance. It is attached to RestLanguageResource through that class's JsonConverter
 * attribute. It works only for reading, because CanWrite is false.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.TmService.Sdk.Model.Recognizers;
using Garletor.TmService.Sdk.Model.SegmentationRules;
using Garletor.TmService.Sdk.Model.WordLists;

namespace Garletor.TmService.Sdk.Model
{
    internal class LanguageResourceConverter :  JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loading the object up front lets the type be inspected before the target class is
            // chosen. This consumes the incoming reader's whole object.
            var jObject = JObject.Load(reader);
            // The lower-case "type" key is tried first, then "Type". Enum.Parse matches an enum
            // member name, for example "NumberRecognizer", and throws for a name that
            // RestLanguageResourceType does not define.
            var value = (RestLanguageResourceType)Enum.Parse(typeof(RestLanguageResourceType),
                (jObject["type"]?? jObject["Type"]).Value<string>());
            
            //Construct correct language resource class 
            RestLanguageResource target;
            switch (value)
            {
                // These three word-list kinds share one class, so "type": "Abbreviations" yields a
                // WordListResource.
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
                // Any enum value without a case above fails the read here.
                default:
                    throw new InvalidOperationException("Unknown language resource type");
            }

            //Who knew this was necessary as populate can apparently re-use a reader but otherwise maintain state...
            var copy = jObject.CreateReader();

            //This will populate the object with the Data, LanguageResourceId and CultureName fields
            serializer.Populate(copy, target);
            // Populate filled the target through a fresh reader over the loaded JObject, because
            // the original reader has already moved past the object.
            return target;
        }

        /// <summary>
        /// Only the exact base type matches, not its subclasses.
        /// </summary>
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(RestLanguageResource);
        }

        /// <summary>
        /// Because this is false, Json.NET never calls WriteJson, which throws, and writes the
        /// object with default serialization instead.
        /// </summary>
        public override bool CanWrite => false;
    }
}
