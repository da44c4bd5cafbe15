/*
 * Extension helpers for markup entities: they parse integer attributes, join entities into text,
 * compare document positions and flip numeric boolean attributes in place.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions
{
    internal static class EntityExtensions
    {
        public static bool TryParseExtentValue(this Entity entity, string attributeName, out long value)
        {
            // InvariantCulture with NumberStyles.Integer accepts an optional sign and surrounding
            // whitespace but no group separators, so "-12" parses while "1,000" fails.
            return long.TryParse(entity.GetAttributeValue(attributeName), NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
        }

        public static bool TryParseCoordinate(this Entity entity, string attributeName, out long coordinate)
        {
            return long.TryParse(entity.GetAttributeValue(attributeName), NumberStyles.Integer, CultureInfo.InvariantCulture, out coordinate);
        }


        public static string CollectTagContent(this IEnumerable<Entity> entities)
        {
            var builder = new StringBuilder();
            foreach (var e in entities)
            {
                // StringBuilder.Append(object) uses each entity's ToString, so the result is the
                // entities' text joined with no separator.
                builder.Append(e);
            }

            return builder.ToString();
        }

        public static bool IsBetween(this Entity entity, Entity beginEntity, Entity endEntity)
        {
            // The bounds are strict: an entity at the same position as either bound is not between
            // them, and a null bound always gives false.
            return beginEntity != null && endEntity != null &&
                beginEntity.Position < entity.Position && entity.Position < endEntity.Position;
        }

        public static bool IsBetween(this Entity entity, int startPosition, int endPosition)
        {
            return startPosition < entity.Position && entity.Position < endPosition;
        }

        public static bool IsBetweenIncluding(this Entity entity, Entity beginEntity, Entity endEntity)
        {
            // Same test as IsBetween but inclusive, so the begin and end entities themselves
            // count.
            return beginEntity != null && endEntity != null &&
               beginEntity.Position <= entity.Position && entity.Position <= endEntity.Position;
        }

        public static void ToggleNumericBooleanAttribute(this Entity entity, string attributeName)
        {
            // A missing attribute is treated as false and becomes true.
            if (!entity.HasAttribute(attributeName))
            {
                entity.AddNumericBooleanAttribute(attributeName, true);
                return;
            }

            var value = entity.GetAttributeByName(attributeName).GetBooleanValue();
            // A value that does not read as a boolean is left unchanged.
            if (value != null)
            {
                var boolValue = !value.Value;
                entity.SetNumericBooleanAttribute(attributeName, boolValue);
            }
        }

    }
}
