/*
 * Builds XML markup strings: attributes, start, empty or end tags with attributes, a tag that
 * wraps inner content, and the joined text of entities. Tag assembly goes through
 * Core.Common.XmlTagBuilder, and attribute and empty-tag layouts come from XmlTags formats.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services
{
    internal class XmlTagBuilderService
    {
        public string BuildAttribute(string name, string value)
        {
            return string.Format(XmlTags.AttributeFormat, name, value);
        }

        /// <summary>
        /// Booleans are written as "1" or "0".
        /// </summary>
        public string BuildBooleanAttribute(string name, bool value)
        {
            return string.Format(XmlTags.AttributeFormat, name, value ? "1" : "0");
        }

        public string BuildTag(string name, EntityType entityType, params string[] attributes)
        {
            var tagBuilder = new Core.Common.XmlTagBuilder();
            switch (entityType)
            {
                case EntityType.StartTag:
                    tagBuilder.StartTag(name);
                    break;
                case EntityType.EmptyTag:
                    tagBuilder.EmptyTag(name);
                    break;
                case EntityType.EndTag:
                    // End tags return at once, so any attributes passed in are dropped.
                    return tagBuilder.EndTag(name).Build();
            }
            foreach (var attribute in attributes)
            {
                // Null or empty attribute strings are skipped, so optional attributes may be
                // passed as empty.
                if (!string.IsNullOrEmpty(attribute))
                {
                    tagBuilder.AddAttributePrependWhiteSpace(attribute, true);
                }
            }
            return tagBuilder.Build();
        }

        public string BuildTagWithInnerContent(string tagName, string innerContent)
        {
            var tagBuilder = new Core.Common.XmlTagBuilder();
            return tagBuilder.StartTag(tagName)
                             .AddInnerTagContent(innerContent)
                             .EndTag(tagName)
                             .Build();
        }

        public string ToTagContent(IEnumerable<Entity> entities)
        {
            var stringBuilder = new StringBuilder();
            foreach (var entity in entities)
            {
                // Each entity is appended in its string form with no separator. An empty sequence
                // gives an empty string.
                stringBuilder.Append(entity);
            }
            return stringBuilder.ToString();
        }

        public string EmptyTag(string tagContent)
        {
            // tagContent is put into the format exactly as given.
            return string.Format(XmlTags.EmptyTagFormat, tagContent);
        }
    }
}
