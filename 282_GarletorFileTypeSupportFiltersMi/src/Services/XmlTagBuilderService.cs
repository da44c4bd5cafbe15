/*
 * Builds XML tag and attribute strings from names, values and entities. Simple cases use format
 * strings from the tag constants, and whole tags are assembled with a new XmlTagBuilder on each
 * call.
 */
using System.Collections.Generic;
using System.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services
{
    internal class XmlTagBuilderService
    {
        public string BuildAttribute(string name, string value)
        {
            // Fills the name and value into the attribute format from the tag constants.
            return string.Format(XmlTagConstants.AttributeFormat, name, value);
        }

        public string BuildTag(string name, EntityType entityType, params string[] attributes)
        {
            var xmlTagBuilder = new XmlTagBuilder();
            switch (entityType)
            {
                case EntityType.StartTag:
                    xmlTagBuilder.StartTag(name);
                    break;
                case EntityType.EmptyTag:
                    xmlTagBuilder.EmptyTag(name);
                    break;
                case EntityType.EndTag:
                    // An end tag is returned at once, so any attributes passed with it are
                    // ignored.
                    return xmlTagBuilder.EndTag(name).Build();
            }

            foreach (var attribute in attributes)
            {
                // Null or empty attribute strings are skipped, so callers can pass optional
                // attributes without checking them first.
                if (!string.IsNullOrEmpty(attribute))
                {
                    xmlTagBuilder.AddAttribute(attribute, true);
                }
            }

            return xmlTagBuilder.Build();
        }

        public string BuildTagWithInnerContent(string tagName, string innerContent)
        {
            var xmlTagBuilder = new XmlTagBuilder();
            return xmlTagBuilder.StartTag(tagName)
                                .AddInnerTagContent(innerContent)
                                .EndTag(tagName)
                                .Build();
        }

        /// <summary>
        /// Concatenates each entity's own tag text in sequence order. An empty sequence gives an
        /// empty string.
        /// </summary>
        public string ToTagContent(IEnumerable<Entity> entities)
        {
            var result = new StringBuilder();
            foreach (var entity in entities)
            {
                result.Append(entity.ToTagContent());
            }
            return result.ToString();
        }

        public string EmptyTag(string tagContent)
        {
            return string.Format(XmlTagConstants.EmptyTagFormat, tagContent);
        }

    }
}
