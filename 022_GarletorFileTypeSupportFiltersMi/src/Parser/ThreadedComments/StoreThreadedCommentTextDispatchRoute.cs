/*
 * Switches dispatch to the text-element route set when a threaded comment's text element is read.
 * Handle first marks the entity as handled in the shared DispatchContext. It then passes the
 * entity's type, together with StoreThreadedCommentTextDispatchConfiguration, to
 * ActiveDispatchRoutesService.Process.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class StoreThreadedCommentTextDispatchRoute : IRoute<MarkupReader.Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly StoreThreadedCommentTextDispatchConfiguration _storeThreadedCommentTextDispatchConfiguration;

		public StoreThreadedCommentTextDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			StoreThreadedCommentTextDispatchConfiguration storeThreadedCommentTextDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_storeThreadedCommentTextDispatchConfiguration = storeThreadedCommentTextDispatchConfiguration;
		}

		public bool CanHandle(MarkupReader.Entity entity)
		{
			// Matches the same entities as StoreThreadedCommentTextRoute, and both sit in
			// ThreadedCommentsDispatchConfiguration, so a text entity matches two routes in that
			// route set.
			return entity.LocalNameIs("text");
		}

		public void Handle(MarkupReader.Entity entity)
		{
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _storeThreadedCommentTextDispatchConfiguration);
		}
	}
}
