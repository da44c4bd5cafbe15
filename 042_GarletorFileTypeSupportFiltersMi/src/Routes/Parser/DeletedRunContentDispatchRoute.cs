/*
 * Routes each w:del or w:moveFrom tag through the deleted-run dispatch configuration, while
 * keeping a count of open deleted revision markers in the shared TrackChangesParserContext. Every
 * matching tag is marked handled on the DocxParserContext before anything else. ShouldSkip updates
 * the count and then decides whether the tag is dispatched. A start tag raises the count, and an
 * end tag lowers it. An end tag that takes the count below zero is marked handled but is never
 * dispatched.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class DeletedRunContentDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly TrackChangesParserContext _trackChangesParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DeletedRunContentDispatchConfiguration _deletedRunContentDispatchConfiguration;

		public DeletedRunContentDispatchRoute(
			DocxParserContext docxParserContext,
			TrackChangesParserContext trackChangesParserContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			DeletedRunContentDispatchConfiguration deletedRunContentDispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_trackChangesParserContext = trackChangesParserContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_deletedRunContentDispatchConfiguration = deletedRunContentDispatchConfiguration;
		}

		/// <summary>
		/// Only the element name is compared, so start and end tags of both revision kinds match.
		/// </summary>
		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:del" ||
				   entity.Name == "w:moveFrom";
		}

		public void Handle(Entity entity)
		{
			// This runs before the skip check, so even a suppressed end tag is reported as
			// handled.
			_docxParserContext.SetEntityHandled();

			if (ShouldSkip(entity))
			{
				return;
			}

			_activeDispatchRoutesService.Process(entity.EntityType, _deletedRunContentDispatchConfiguration);
		}

		/// <summary>
		/// The counter changes on every call, so this method must run exactly once per tag. Trace
		/// from 0: start gives 1, start gives 2, end gives 1, end gives 0, and all four are
		/// dispatched. A stray end tag at 0 gives -1 and returns true.
		/// </summary>
		private bool ShouldSkip(Entity entity)
		{
			if (entity.EntityType == EntityType.StartTag)
			{
				IncreaseNumberOfOpenDeletedRevisionMarkers();
			}

			if (entity.EntityType == EntityType.EndTag)
			{
				DecreaseNumberOfOpenDeleteedRevisionMarkers();
			}

			return entity.EntityType == EntityType.EndTag && _trackChangesParserContext.OpenDeletedRevisionMarkerCount < 0;
		}

		private void IncreaseNumberOfOpenDeletedRevisionMarkers()
		{
			// A negative count left by a stray end tag is reset to 0 first, so the next start tag
			// gives 1 rather than 0.
			_trackChangesParserContext.OpenDeletedRevisionMarkerCount = _trackChangesParserContext.OpenDeletedRevisionMarkerCount < 0 ? 0 : _trackChangesParserContext.OpenDeletedRevisionMarkerCount;
			_trackChangesParserContext.OpenDeletedRevisionMarkerCount++;
		}

		private void DecreaseNumberOfOpenDeleteedRevisionMarkers()
		{
			_trackChangesParserContext.OpenDeletedRevisionMarkerCount--;
		}
	}
}
