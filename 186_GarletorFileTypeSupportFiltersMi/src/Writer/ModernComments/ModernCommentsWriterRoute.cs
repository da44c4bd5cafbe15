/*
 * Binds the shared fallback comments route to the modern comments context without changing its
 * behavior.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsWriterRoute : CommentsFallbackWriterRoute
	{
		public ModernCommentsWriterRoute(DispatchContext dispatchContext,
			ModernCommentsWriterContext commentsWriterContext)
			: base(dispatchContext, commentsWriterContext)
		{
		}
	}
}
