using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Garletor.ApiClientSdk.StudioBFF.Models.Recognizers;
using Garletor.ApiClientSdk.StudioBFF.Models.SegmentationRules;

namespace Garletor.ApiClientSdk.StudioBFF.Models
{
    /// <summary>
    /// A backing model for the langaguage processing rule collection.
    /// </summary>
    public class LanguageProcessingRulesCollection
    {
        /// <summary>
        /// Gets or set all the language resoource templates.
        /// </summary>
        /// <value>Returns ICollection LanguageResourceTemplates.</value>
        [JsonProperty("languageProcessingCollection", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageProcessingRulesModel> AllLanguageResourceTemplates { get; set; }
    }
    /// <summary>
    /// A backing model for the language resource templates.
    /// </summary>
    public class LanguageProcessingRulesModel
    {
        /// <summary>
        /// Gets or set the language resoource template id.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("languageResourceTemplateId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceTemplateId { get; set; }

        /// <summary>
        /// Gets or set the name of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("name", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or set the description of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("description", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Description { get; set; }

        /// <summary>
        /// Indicate whether tm specific
        /// </summary>
        [JsonProperty("isTmSpecific", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string IsTmSpecific { get; set; }

        /// <summary>
        /// Gets or set the recognizers of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("recognizers", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Recognizers { get; set; }

        /// <summary>
        /// Gets or set the tokenizer flags of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("tokenizerFlags", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string TokenizerFlags { get; set; }

        /// <summary>
        /// Gets or set the word count flags of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("wordCountFlags", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string WordCountFlags { get; set; }

        /// <summary>
        /// Gets or sets the language resources within the language resource template.
        /// </summary>
        /// <value>Returns a colleciton of LanguageResources.</value>
        [JsonProperty("languageResources", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<LanguageResourceModel> LanguageResources { get; set; }

        /// <summary>
        /// Gets or sets the permissions.
        /// </summary>
        /// <value>Returns a collection of permission strings.</value>
        [JsonProperty("permissions", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public ICollection<string> Permissions { get; set; }

        /// <summary>
        /// Gets or the location of the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("location", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Location { get; set; }

        /// <summary>
        /// Gets or the owner for the language resource template.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("ownerId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string OwnerId { get; set; }

    }

    /// <summary>
    /// Reads a language resource polymorphically, choosing the concrete model from its type field.
    /// It is read-only; CanWrite is false, so Newtonsoft.Json never calls WriteJson.
    /// </summary>
    internal class LanguageResourceConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new System.NotSupportedException();
        }

        public override object ReadJson(JsonReader reader, System.Type objectType, object existingValue, JsonSerializer serializer)
        {
            // Loading the whole object first lets the type field be read before the target
            // instance exists, whatever the key order.
            var jsonObject = JObject.Load(reader);
            // Accepts either "type" or "Type". Enum.Parse is case-sensitive and throws on a name
            // it does not know. If neither key is present, this line fails before the switch is
            // reached.
            var type = (LanguageResourceType)System.Enum.Parse(typeof(LanguageResourceType), (jsonObject["type"] ?? jsonObject["Type"]).Value<string>());

            LanguageResourceModel result;
            switch (type)
            {

                // These three types share the plain word list shape.
                case LanguageResourceType.Variables:
                case LanguageResourceType.Abbreviations:
                case LanguageResourceType.OrdinalFollowers:
                    result = new WordListModel();
                    break;

                case LanguageResourceType.SegmentationRules:
                    result = new SegmentationRulesModel();
                    break;

                // Each recognizer type gets the generic response parameterized with its own
                // definition model. Adding a new recognizer needs a new case here.
                case LanguageResourceType.MeasurementRecognizer:
                    result = new RecognizerResourceResponse<MeasurementRecognizerDefinition>();
                    break;

                case LanguageResourceType.NumberRecognizer:
                    result = new RecognizerResourceResponse<NumberRecognizerDefinition>();
                    break;

                case LanguageResourceType.DateTimeRecognizer:
                    result = new RecognizerResourceResponse<DateTimeRecognizerDefinition>();
                    break;

                case LanguageResourceType.CurrencyRecognizer:
                    result = new RecognizerResourceResponse<CurrencyRecognizerDefinition>();
                    break;

                // Any enum value without a case lands here and fails the whole read.
                default:
                    throw new System.InvalidOperationException("Unknown language resource type");
            }

            // Fills the chosen instance from the buffered object, so base fields such as Type and
            // Data are populated along with the subtype's own fields.
            serializer.Populate(jsonObject.CreateReader(), result);

            return result;
        }

        /// <summary>
        /// Matches only the exact base type. Derived types are not claimed by this method.
        /// </summary>
        public override bool CanConvert(System.Type objectType)
        {
            return objectType == typeof(LanguageResourceModel);
        }

        public override bool CanWrite => false;
    }

    /// <summary>
    /// The attribute routes every deserialization of this base type through the converter above.
    /// </summary>
    [JsonConverter(typeof(LanguageResourceConverter))]
    public class LanguageResourceModel
    {
        [JsonProperty("languageResourceId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceId { get; set; }

        /// <summary>
        /// Maps to the "languageResourceTemplateId" key. The property name is kept as it stands.
        /// </summary>
        [JsonProperty("languageResourceTemplateId", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string LanguageResourceTemplateIdd { get; set; }

        [JsonProperty("cultureName", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string CultureName { get; set; }

        /// <summary>
        /// Gets or set the resource type.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("type", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Type { get; set; }

        /// <summary>
        /// Gets or set the resource data.
        /// </summary>
        /// <value>Returns System.String.</value>
        [JsonProperty("data", Required = Required.DisallowNull, NullValueHandling = NullValueHandling.Ignore)]
        public string Data { get; set; }
    }
}
