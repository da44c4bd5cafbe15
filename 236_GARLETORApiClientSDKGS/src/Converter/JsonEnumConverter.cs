using System;
using Newtonsoft.Json;

namespace GARLETOR.ApiClientSDK.GS.Converter
{
    /// <summary>
    /// Reads and writes enum T by its JsonEnumAttribute names instead of numbers; a member without a
    /// JSON name goes by its member name.
    /// </summary>
    public class JsonEnumConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(T);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var text = (string)reader.Value;
            foreach (Enum value in Enum.GetValues(typeof(T)))
            {
                if (JsonEnumHelper.GetTranslationOrDefault(value).Equals(text, StringComparison.OrdinalIgnoreCase))
                {
                    return value;
                }
            }

            throw new JsonSerializationException($"\"{text}\" is not a name of {typeof(T).Name}");
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(JsonEnumHelper.GetTranslationOrDefault((Enum)value));
        }
    }
}
