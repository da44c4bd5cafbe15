using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// The start and the end of a bookmark in a paragraph become placeholders that keep its id and
    /// name, so the writer writes them again where they are in the translation. Word's own
    /// "_GoBack" bookmark (where the last edit was) is dropped, and so are bookmarks outside a
    /// paragraph, which stay where they are.
    /// </summary>
    internal class BookmarkConsumer
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly EntityScopeContext _entityScopeContext;
        private readonly BookmarkService _bookmarkService;

        public BookmarkConsumer(DocxParserContext docxParserContext, GarletorFrameworkService garletorFrameworkService,
            EntityScopeContext entityScopeContext, BookmarkService bookmarkService)
        {
            _docxParserContext = docxParserContext;
            _garletorFrameworkService = garletorFrameworkService;
            _entityScopeContext = entityScopeContext;
            _bookmarkService = bookmarkService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsEndTag() || _docxParserContext.IsOutsideParagaph || _entityScopeContext.PreviousScope("w:p") == null)
            {
                return;
            }

            var bookmarkId = _bookmarkService.GetBookmarkIdValue(entity);
            var bookmarkName = _bookmarkService.GetBookmarkNameValue(entity);
            if (_bookmarkService.IsGoBackBookmark(bookmarkName))
            {
                return;
            }

            var placeholder = _bookmarkService.BuildPlaceholder(entity.Name, bookmarkId, bookmarkName,
                _bookmarkService.GetBookmarkColFirstValue(entity), _bookmarkService.GetBookmarkColLastValue(entity));
            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }
    }
}
