/*
 * Marks bookmark entities handled and forwards them to BookmarkConsumer. Deciding which entities
 * count as bookmarks is left to BookmarkService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class BookmarkRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly BookmarkConsumer _bookmarkConsumer;
		private readonly BookmarkService _bookmarkService;

		public BookmarkRoute(
			DocxParserContext docxParserContext, 
			BookmarkConsumer bookmarkConsumer,
			BookmarkService bookmarkService)
		{
			_docxParserContext = docxParserContext;
			_bookmarkConsumer = bookmarkConsumer;
			_bookmarkService = bookmarkService;
		}

		public bool CanHandle(Entity entity)
		{
			// The route has no name test of its own, so changing what counts as a bookmark means
			// changing BookmarkService.IsBookmarkEntity.
			return _bookmarkService.IsBookmarkEntity(entity);			
		}

		public void Handle(Entity entity)
		{
			// Marking comes before the consumer runs. The whole entity is passed on, so the
			// consumer can read its tag kind and attributes.
			_docxParserContext.SetEntityHandled();
			_bookmarkConsumer.Consume(entity);
		}
	}
}
