/*
 * Converts enum properties of type T to and from JSON strings, preferring each member's JsonEnum
 * name and falling back to the member name. It is attached per property through JsonConverter
 * attributes.
 */
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.MultiTerm.Core.JsonProcessor.Serialization
{
    public class JsonEnumConverter<T> : JsonConverter
    {
        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(T);
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            // The token value is cast to string, so a JSON string token is expected here.
            return StringToJsonEnum((string)reader.Value);
        }

        private static Enum StringToJsonEnum(string enumString)
        {
            Enum retVal = null;
            // There is no break, so every member is checked and the last match wins; "MODIFIED"
            // matches Modify's translation, ignoring case.
            foreach (Enum val in Enum.GetValues(typeof(T)))
            {
                var translateVal = JsonEnumHelper.GetTranslation(val);
                if (!String.IsNullOrEmpty(translateVal)
                && translateVal.Equals(enumString, StringComparison.OrdinalIgnoreCase))
                {
                    retVal = val;
                }
            }

            // Reached only when no translation matched: "Modify" equals the member name and reads
            // as Modify, and a string matching neither throws.
            if (retVal == null)
            {
                foreach (Enum val in Enum.GetValues(typeof(T)))
                {
                    if (val.ToString().Equals(enumString, StringComparison.OrdinalIgnoreCase))
                    {
                        retVal = val;
                    }
                }
                if (retVal == null) throw new Exception("A \"json name\" translation was not specified for the provided enum");
            }
            return retVal;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Writes the JsonEnum name, or the member name when none is set; either form reads
            // back through ReadJson.
            var stringVal = JsonEnumHelper.GetTranslationOrDefault((Enum)value);

            writer.WriteValue(stringVal);
        }
    }
}
