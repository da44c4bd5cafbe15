/*
 * Marks the content control being read as plain text when its plain text element appears: the
 * shared parser context gets Type "Text" and its IsPlainText flag set.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// A w:text in the control's properties makes it a plain text control.
    /// </summary>
    internal class PlainTextRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public PlainTextRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded so that closing the element does not repeat the update; any
            // other entity type with this name matches.
            return entity.Name == ContentControlConstants.PlainTextStructuredDocumentTag && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            _contentControlParserContext.Type = "Text";
            // This route only ever sets the flag to true and never clears it.
            _contentControlParserContext.IsPlainText = true;
        }
    }
}
