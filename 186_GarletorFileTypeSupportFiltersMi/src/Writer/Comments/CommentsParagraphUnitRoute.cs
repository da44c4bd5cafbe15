/*
 * Routes paragraph units to the comments writer context. A unit is claimed only when its default
 * context carries "CommentId" metadata, and each claimed unit is stored in the shared context for
 * later writing.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsParagraphUnitRoute : IRoute<ParagraphUnitFound>
	{
		private readonly CommentsWriterContextBase _commentsWriterContext;

		public CommentsParagraphUnitRoute(CommentsWriterContextBase commentsWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
		}

		public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
		{
			IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
			// A unit without the "CommentId" entry is declined here, and nothing from it is added
			// to the comments context.
			if (!paragraphUnit.DefaultContextContainsMetadata("CommentId"))
			{
				return false;
			}

			return true;
		}

		public void Handle(ParagraphUnitFound paragraphUnitFound)
		{
			IParagraphUnit paragraphUnit = paragraphUnitFound.ParagraphUnit;
			// Handle only stores the unit; it writes no markup itself.
			_commentsWriterContext.AddParagraphUnit(paragraphUnit);
		}
	}
}
