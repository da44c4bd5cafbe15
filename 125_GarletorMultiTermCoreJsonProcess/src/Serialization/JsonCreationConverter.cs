using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;

namespace Garletor.MultiTerm.Core.JsonProcessor.Serialization
{
    /// <summary>
    /// Reads a JSON object, lets Create pick the concrete T from it, then fills that instance from
    /// the same object. Writing is left to the default serializer.
    /// </summary>
    internal abstract class JsonCreationConverter<T> : JsonConverter
    {
        protected abstract T Create(Type objectType, JObject jObject);

        public override bool CanConvert(Type objectType)
        {
            return typeof(T).IsAssignableFrom(objectType);
        }

        public override bool CanWrite
        {
            get { return false; }
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var jObject = JObject.Load(reader);
            var target = Create(objectType, jObject);
            using (var objectReader = jObject.CreateReader())
            {
                serializer.Populate(objectReader, target);
            }
            return target;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
