/*
 * Copies the w:val of a content control's tag element into the Tag of the shared parser context.
 * The route stores nothing of its own, and the tag type is not otherwise checked.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context.ContentControls;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.ContentControls
{
    /// <summary>
    /// Keeps the tag (w:tag) of the content control; it is shown on the control's tag pair.
    /// </summary>
    internal class TagRoute : IRoute<Entity>
    {
        private readonly ContentControlParserContext _contentControlParserContext;

        public TagRoute(ContentControlParserContext contentControlParserContext)
        {
            _contentControlParserContext = contentControlParserContext;
        }

        public bool CanHandle(Entity entity)
        {
            // End tags are excluded, so the closing w:tag does not overwrite the value read from
            // the opening one.
            return entity.Name == ContentControlConstants.Tag && entity.EntityType != EntityType.EndTag;
        }

        public void Handle(Entity entity)
        {
            // Each matching element overwrites Tag, so the last w:tag read for the control wins.
            _contentControlParserContext.Tag = entity.GetAttributeValueOrEmpty("w:val");
        }
    }
}
