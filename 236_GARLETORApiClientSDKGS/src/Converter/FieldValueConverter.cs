using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using GARLETOR.ApiClientSDK.GS.Models.Terminology;
using GARLETOR.ApiClientSDK.GS.Models.Terminology.Enums;

namespace GARLETOR.ApiClientSDK.GS.Converter
{
    /// <summary>
    /// Picks the concrete field value class from the JSON "type" name (text, crossRef or multimedia)
    /// before the rest of the object is read into it. Writing is left to the default serializer.
    /// </summary>
    public class FieldValueConverter : JsonConverter
    {
        public override bool CanWrite => false;

        public override bool CanConvert(Type objectType)
        {
            return typeof(FieldValueBase).IsAssignableFrom(objectType);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var json = JObject.Load(reader);
            var value = Create(json);
            serializer.Populate(json.CreateReader(), value);
            return value;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        private static FieldValueBase Create(JObject json)
        {
            var token = json["type"];
            // An object or array under "type" is rejected the same way as a missing one.
            if (token == null || token.HasValues)
            {
                throw new JsonSerializationException("The provided json object does not contain the mandatory field \"type\"");
            }

            var type = token.Value<string>();
            if (IsType(type, EFieldBaseType.Text))
            {
                return new TextField();
            }

            if (IsType(type, EFieldBaseType.CrossRef))
            {
                return new CrossReferenceField();
            }

            if (IsType(type, EFieldBaseType.Multimedia))
            {
                return new MultimediaField();
            }

            throw new JsonSerializationException("The provided field type is invalid");
        }

        private static bool IsType(string type, EFieldBaseType fieldType)
        {
            return JsonEnumHelper.GetTranslationOrDefault(fieldType).Equals(type, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
