/*
 * Writes to the output, unchanged, every entity that no earlier route marked as handled. The
 * handled flag lives in DispatchContext and is cleared as soon as it is seen here, so it covers
 * only the entity that set it.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsFallbackWriterRoute : IRoute<Entity>
	{
		private readonly DispatchContext _dispatchContext;
		private readonly CommentsWriterContextBase _commentsWriterContext;
		
		public CommentsFallbackWriterRoute( 
			DispatchContext dispatchContext,
			CommentsWriterContextBase commentsWriterContext)
		{
			_dispatchContext = dispatchContext;
			_commentsWriterContext = commentsWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Clearing the flag inside CanHandle resets it for the next entity. Without this,
			// every later entity would also be dropped.
			if (_dispatchContext.IsEntityHandled)
			{
				_dispatchContext.InvalidateEntityHandled();
				return false;
			}
			
			return true;
		}

		public void Handle(Entity entity)
		{
			_commentsWriterContext.MarkupWriter.Write(entity.ToString());
		}
	}
}
