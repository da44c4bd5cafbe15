/*
 * Maps a list of key/value metadata items to and from a single JSON object, with one property per
 * item named by its Key. Writing builds a JObject from the list and serializes it. Reading walks
 * the object's properties in document order and picks a CLR type for each value from its token
 * kind, so each item's Value comes back as a typed value such as long, bool or DateTime.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;

namespace Garletor.TmService.Sdk.Model
{
    public class RestMetadataItem
    {
        public string Key { get; set; }
        public object Value { get; set; }
    }

    public class RestMetadataItemConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // Only a List<RestMetadataItem> is accepted. Any other value, including other
            // collections of items, throws.
            var items = value as List<RestMetadataItem>;
            if (!(value is List<RestMetadataItem>))
                throw new InvalidOperationException("Invalid metadata item");
            
            var o = new JObject();
            foreach (var item in items)
            {
               // JObject.Add throws on a repeated or null key, so keys must be unique. A null
               // Value becomes a JSON null, and Key "a" with Value 5 gives {"a":5}. An empty list
               // writes {}.
               o.Add(item.Key, item.Value == null ? JValue.CreateNull() : JToken.FromObject(item.Value));
            }
            serializer.Serialize(writer, o);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // The input must be a JSON object, and each of its properties becomes one item.
            var item = JObject.Load(reader);
            var target = new List<RestMetadataItem>();
            foreach (var p in item)
            {
               // Chooses the CLR type from the token kind: integers are read as long and decimals
               // as double.
               var type = GetType(p.Value.Type);
               target.Add(new RestMetadataItem
               {
                  Key = p.Key,
                  Value = p.Value.ToObject( type )
               });
            }
            return target;
        }

        public override bool CanConvert(Type objectType)
        {
            // Only the exact type matches, so other list types and interfaces such as
            // IList<RestMetadataItem> are not converted.
            return objectType == typeof(List<RestMetadataItem>);
        }

        /// <summary>
        /// A String token yields string and a Boolean token yields bool, so {"on":true} reads back
        /// as Key "on" with the bool value true.
        /// </summary>
        private Type GetType(JTokenType tokenType)
        {
            switch (tokenType)
            {
                case JTokenType.Boolean:
                    return typeof(bool);
                case JTokenType.Bytes:
                    return typeof(byte[]);
                case JTokenType.Date:
                    return typeof(DateTime);
                case JTokenType.Float:
                    return typeof(double);
                case JTokenType.Guid:
                    return typeof(Guid);
                case JTokenType.Integer:
                    return typeof(long);
                case JTokenType.String:
                    return typeof(String);
                case JTokenType.TimeSpan:
                    return typeof(TimeSpan);
                case JTokenType.Uri:
                    return typeof(Uri);
                // Object, Array, Null and any other token kinds without a case are converted as
                // plain object.
                default:
                    return typeof(Object);
            }
        }
    }
}
