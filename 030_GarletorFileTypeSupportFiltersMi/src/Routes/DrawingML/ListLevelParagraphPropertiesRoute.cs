/*
 * Opens a ListLevelParagraphProperties object in the formatting context at a defPPr or list level
 * start tag, and files it into the text list styles at the end tag, as the default properties or
 * under its level. In between, DefaultRunPropertiesRoute writes the default run properties into
 * the open object, which is why it lives in the shared context rather than in this route.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context.DrawingML;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Illustrations;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DrawingML
{
    /// <summary>
    /// Reads default (a:defPPr) and list level (a:lvl1pPr to a:lvl9pPr) paragraph properties into
    /// the list styles being read: the properties start at the start tag and are stored, with the
    /// default run properties read inside them, at the end tag.
    /// </summary>
    internal class ListLevelParagraphPropertiesRoute : IRoute<Entity>
    {
        private const string DefaultParagraphPropertiesLocalName = "defPPr";
        private readonly DrawingFormattingContext _drawingFormattingContext;

        public ListLevelParagraphPropertiesRoute(DrawingFormattingContext drawingFormattingContext)
        {
            _drawingFormattingContext = drawingFormattingContext;
        }

        public bool CanHandle(Entity entity)
        {
            return entity.LocalNameIs(DefaultParagraphPropertiesLocalName)
                || DrawingConstants.ListLevelParagraphProperties.ContainsKey(entity.LocalName);
        }

        public void Handle(Entity entity)
        {
            if (entity.IsStartOrEmptyTag())
            {
                // For defPPr the lookup fails and the level is left at its type's default value;
                // the default properties are stored without it.
                DrawingConstants.ListLevelParagraphProperties.TryGetValue(entity.LocalName, out var listLevel);
                _drawingFormattingContext.CurrentListLevel = listLevel;
                _drawingFormattingContext.CurrentListLevelParagraphProperties =
                    new ListLevelParagraphProperties(entity.Clone(), new DrawingRunProperties());
            }

            // Not an else: an empty tag passes both checks, so an empty lvl2pPr, for example, is
            // created and stored at once with empty run properties.
            if (entity.IsEndOrEmptyTag())
            {
                StoreParagraphProperties(entity);
            }
        }

        private void StoreParagraphProperties(Entity entity)
        {
            var paragraphProperties = _drawingFormattingContext.CurrentListLevelParagraphProperties;
            // An end tag with nothing open, or with the properties already stored, changes
            // nothing.
            if (paragraphProperties == null)
            {
                return;
            }

            if (entity.LocalNameIs(DefaultParagraphPropertiesLocalName))
            {
                _drawingFormattingContext.TextListStyles.SetDefaultParagraphProperties(paragraphProperties);
            }
            else
            {
                _drawingFormattingContext.TextListStyles.AddOrOverrideParagraphProperties(_drawingFormattingContext.CurrentListLevel, paragraphProperties);
            }

            // Clearing it closes the properties, so a defRPr read after this point is not attached
            // to them.
            _drawingFormattingContext.CurrentListLevelParagraphProperties = null;
        }
    }
}
