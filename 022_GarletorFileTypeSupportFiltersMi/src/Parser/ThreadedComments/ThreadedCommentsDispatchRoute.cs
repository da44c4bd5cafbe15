/*
 * Entry point into threaded comment parsing for the dispatcher. It matches the ThreadedComments
 * element by local name. On Handle it marks the entity handled in DispatchContext, then hands the
 * entity type and ThreadedCommentsDispatchConfiguration to ActiveDispatchRoutesService.Process.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class ThreadedCommentsDispatchRoute : IRoute<MarkupReader.Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly ThreadedCommentsDispatchConfiguration _threadedCommentsDispatchConfiguration;

		public ThreadedCommentsDispatchRoute(DispatchContext dispatchContext,
	        ActiveDispatchRoutesService activeDispatchRoutesService,
			ThreadedCommentsDispatchConfiguration threadedCommentsDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_threadedCommentsDispatchConfiguration = threadedCommentsDispatchConfiguration;
		}

		public bool CanHandle(MarkupReader.Entity entity)
		{
			// Matches the capitalised root name ThreadedComments, unlike the lower-case
			// threadedComment child that ThreadedCommentRoute matches.
			return entity.LocalNameIs("ThreadedComments");
		}

		public void Handle(MarkupReader.Entity entity)
		{
			_dispatchContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _threadedCommentsDispatchConfiguration);
		}
	}
}
