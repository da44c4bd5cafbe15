/*
 * Base for routes that insert studio comments into an existing comment list. It fires on the cmLst
 * end tag, and only when three things hold: writing comments is enabled, studio comments remain,
 * and the presentation has comment relationships. The derived class writes the new markup.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal abstract class CommentListRouteBase: IRoute<Entity>
	{
		private readonly CommentsWriterContextBase _commentsWriterContext;
		private readonly PowerPointWriterContext _powerPointWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;

		protected CommentListRouteBase(
			CommentsWriterContextBase commentsWriterContext,
			PowerPointWriterContext powerPointWriterContext,
			PresentationWriterContext presentationWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_powerPointWriterContext = powerPointWriterContext;
			_presentationWriterContext = presentationWriterContext;
		}

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("cmLst") || !entity.IsEndTag())
				return false;
			
			// Matching the end tag alone isn't enough. Once every studio comment has been removed,
			// later lists are left to the fallback route.
			return ShouldProcessStudioComments();
		}
		
		public void Handle(Entity entity)
		{
			AddStudioCommentsToExistingFile();
		}
		
		protected bool ShouldProcessStudioComments()
		{
			return _powerPointWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget
			       && _commentsWriterContext.ExistStudioComments() && _presentationWriterContext.CommentRelationships.Count > 0;
		}
		
		protected abstract void AddStudioCommentsToExistingFile();
	}
}
