/*
 * Records only the start tag of a text element into the current comment's entity list in
 * ThreadedCommentsContext; end tags and other entity kinds are ignored here.
 */
using MarkupReader = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
	internal class StoreThreadedCommentTextRoute : IRoute<MarkupReader.Entity>
	{
		private readonly ThreadedCommentsContext _threadedCommentsContext;

		public StoreThreadedCommentTextRoute(ThreadedCommentsContext threadedCommentsContext)
		{
			_threadedCommentsContext = threadedCommentsContext;
		}

		public bool CanHandle(MarkupReader.Entity entity)
		{
			return entity.LocalNameIs("text");
		}

		public void Handle(MarkupReader.Entity entity)
		{
			if (!entity.IsStartTag())
			{
				return;
			}

			// Appends to the list that PrepareNewCommentText opened most recently for the current
			// cell.
			_threadedCommentsContext.StoreEntity(entity);
		}
	}
}
