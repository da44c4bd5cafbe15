/*
 * Catch-all route of the text-element route set. It accepts every entity and appends it to the
 * entity list of the comment being read in ThreadedCommentsContext, which is keyed by the current
 * comment file and cell reference.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class StoreThreadedCommentTextEntityRoute : IRoute<MarkupReader.Entity>
	{
		private readonly ThreadedCommentsContext _threadedCommentsContext;

		public StoreThreadedCommentTextEntityRoute(ThreadedCommentsContext threadedCommentsContext)
		{
			_threadedCommentsContext = threadedCommentsContext;
		}

		public bool CanHandle(MarkupReader.Entity entity)
		{
			return true;
		}

		public void Handle(MarkupReader.Entity entity)
		{
			_threadedCommentsContext.StoreEntity(entity);
		}
	}
}
