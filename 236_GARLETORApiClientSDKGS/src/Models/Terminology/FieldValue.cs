/*
 * Models three kinds of terminology field value (cross-reference, multimedia and text), each read
 * and written as JSON through the shared FieldValueConverter and tagged with its kind through the
 * Type set in its constructor.
 */
using Newtonsoft.Json;

using GARLETOR.ApiClientSDK.GS.Converter;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;

namespace GARLETOR.ApiClientSDK.GS.Models.Terminology
{
    [JsonConverter(typeof(FieldValueConverter))]
    public class CrossReferenceField : FieldValueBase
    {
        [JsonProperty("crossRef")]
        public string Path { get; set; }

        [JsonProperty("value")]
        public TextField Value { get; set; }

        [JsonProperty("linkType")]
        public string LinkType { get; set; }

        public CrossReferenceField() => Type = EFieldBaseType.CrossRef;
    }

    [JsonConverter(typeof(FieldValueConverter))]
    public class MultimediaField : FieldValueBase
    {
        [JsonProperty("alt")]
        public string HintText { get; set; }

        /// <summary>
        /// Under "value" this holds only an identifier, not media content.
        /// </summary>
        [JsonProperty("value")]
        public string MultimediaId { get; set; }

        public MultimediaField() => Type = EFieldBaseType.Multimedia;
    }

    [JsonConverter(typeof(FieldValueConverter))]
    public class TextField : FieldValueBase
    {
        [JsonProperty("value")]
        public string Text { get; set; }

        public TextField() => Type = EFieldBaseType.Text;
    }
}
