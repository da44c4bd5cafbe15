/*
 * Base route that fires on the closing cmLst tag and hands the work of appending file-level
 * comments to a derived class.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal abstract class FileLevelCommentListRouteBase : IRoute<Entity>
	{
		private readonly CommentsWriterContextBase _commentsWriterContext;

		protected readonly PresentationWriterContext _presentationWriterContext;

		protected FileLevelCommentListRouteBase(CommentsWriterContextBase commentsWriterContext, PresentationWriterContext presentationWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_presentationWriterContext = presentationWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the end tag qualifies, so the derived method runs where the existing list
			// closes.
			if (!entity.LocalNameIs("cmLst") || !entity.IsEndTag())
			{
				return false;
			}

			return ShouldProcessFileLevelComments();
		}

		public void Handle(Entity entity)
		{
			AddFileLevelCommentsToExistingFile();
		}

		protected bool ShouldProcessFileLevelComments()
		{
			// Requires both file-level comments to add and at least one comment relationship in
			// the presentation context. If either is empty, the tag is left for other routes.
			return _commentsWriterContext.ExistFileLevelComments() &&
			       _presentationWriterContext.CommentRelationships.Count > 0;
		}

		protected abstract void AddFileLevelCommentsToExistingFile();
	}
}
