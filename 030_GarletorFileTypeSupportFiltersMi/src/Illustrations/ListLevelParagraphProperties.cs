using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations
{
    /// <summary>
    /// The properties a list style gives the paragraphs of one list level (a:lvlNpPr or a:defPPr):
    /// the properties element and the default run properties (a:defRPr) it holds.
    /// </summary>
    internal class ListLevelParagraphProperties
    {
        public ListLevelParagraphProperties()
            : this(null, new DrawingRunProperties())
        {
        }

        public ListLevelParagraphProperties(Entity paragraphPropertiesEntity, DrawingRunProperties defaultRunProperties)
        {
            ParagraphPropertiesEntity = paragraphPropertiesEntity;
            DefaultRunProperties = defaultRunProperties ?? new DrawingRunProperties();
        }

        public Entity ParagraphPropertiesEntity { get; set; }

        public DrawingRunProperties DefaultRunProperties { get; set; }

        /// <summary>
        /// These properties over the other's: what these set wins, what only the other sets is
        /// kept.
        /// </summary>
        public ListLevelParagraphProperties Override(ListLevelParagraphProperties other)
        {
            return new ListLevelParagraphProperties(ParagraphPropertiesEntity ?? other.ParagraphPropertiesEntity,
                DefaultRunProperties.Override(other.DefaultRunProperties));
        }

        /// <summary>
        /// These properties with the fonts and color a shape style's font reference gives, where
        /// they set none.
        /// </summary>
        public ListLevelParagraphProperties OverrideWithFontReference(FontReference fontReference)
        {
            var markup = new List<string>();
            AddFont(markup, "latin", fontReference.LatinFont);
            AddFont(markup, "ea", fontReference.EastAsianFont);
            AddFont(markup, "cs", fontReference.ComplexScriptFont);
            if (!string.IsNullOrEmpty(fontReference.RgbColor))
            {
                markup.Add("<a:solidFill><a:srgbClr val=\"" + fontReference.RgbColor + "\"/></a:solidFill>");
            }

            var parser = new ParseStringToEntitiesService();
            var referenceChildTags = markup.Select(childMarkup => new RunPropertiesChildTag(parser.ParseStreamToEntities(childMarkup)));
            var referenceRunProperties = new DrawingRunProperties(new EntityBuilder().EmptyTag("defRPr", "a").Build(), referenceChildTags);

            return new ListLevelParagraphProperties(ParagraphPropertiesEntity, DefaultRunProperties.Override(referenceRunProperties));
        }

        private static void AddFont(List<string> markup, string localName, string typeface)
        {
            if (!string.IsNullOrEmpty(typeface))
            {
                markup.Add("<a:" + localName + " typeface=\"" + typeface + "\"/>");
            }
        }
    }
}
