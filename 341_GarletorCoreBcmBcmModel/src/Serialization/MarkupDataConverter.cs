/*
 * Turns a JSON markup item into the right MarkupData subclass when the declared type is abstract.
 * The item is loaded whole, its "type" picks a factory, and the serializer then fills the new
 * object from the same JSON. Nested items with abstract types pass through this converter again.
 * Writing is left to the serializer.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Bcm.BcmModel.Annotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Garletor.Core.Bcm.BcmModel.Serialization
{
    /// <summary>
    /// Reads markup items by their "type" property (writing is left to the serializer, which writes the type).
    /// </summary>
    public class MarkupDataConverter : JsonConverter
    {
        /// <summary>
        /// Keys match without regard to case, so "TagPair" and "tagpair" both make a TagPair.
        /// </summary>
        private static readonly Dictionary<string, Func<MarkupData>> Factories = new Dictionary<string, Func<MarkupData>>(StringComparer.OrdinalIgnoreCase)
        {
            { "paragraph", () => new Paragraph() },
            { "segment", () => new Segment() },
            { "text", () => new TextMarkup() },
            { "tagPair", () => new TagPair() },
            { "placeholderTag", () => new PlaceholderTag() },
            { "structure", () => new StructureTag() },
            { "locked", () => new LockedContentContainer() },
            { "comment", () => new CommentContainer() },
            { "revision", () => new RevisionContainer() },
            { "feedback", () => new FeedbackContainer() },
            { "terminology", () => new TerminologyAnnotationContainer() }
        };

        public override bool CanWrite => false;

        /// <summary>
        /// Only abstract declared types come here, so a property typed as a concrete class such as
        /// Segment is read directly and needs no "type".
        /// </summary>
        public override bool CanConvert(Type objectType) => objectType.IsAbstract && typeof(MarkupData).IsAssignableFrom(objectType);

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }
            var item = JObject.Load(reader);
            var type = (string)item["type"];
            // An item with no "type", or one not in the table, stops the read.
            if (type == null || !Factories.TryGetValue(type, out var create))
            {
                throw new JsonSerializationException("Unknown markup type: " + (type ?? "(none)"));
            }
            var markup = create();
            using (var itemReader = item.CreateReader())
            {
                // Fills the object made above, so it keeps its concrete class while its properties
                // come from the item.
                serializer.Populate(itemReader, markup);
            }
            return markup;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
