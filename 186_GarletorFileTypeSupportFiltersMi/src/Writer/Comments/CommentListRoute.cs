/*
 * Adds the studio comments that belong to the slide being written to that slide's existing comment
 * list when the list closes. It maps the current slide relationship Id back to a slide Id and
 * writes one p:cm per matching comment through CommentBuilder. Each comment is removed from the
 * context once written, so it isn't written again.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentListRoute: CommentListRouteBase
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly CommentBuilder _commentBuilder;
		private readonly PresentationWriterContext _presentationWriterContext;

		public CommentListRoute(
			CommentsWriterContext commentsWriterContext,
			CommentBuilder commentBuilder,
			PresentationWriterContext presentationWriterContext,
			PowerPointWriterContext powerPointWriterContext)
			: base(commentsWriterContext, powerPointWriterContext, presentationWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_commentBuilder = commentBuilder;
			_presentationWriterContext = presentationWriterContext;
		}
		
		protected override void AddStudioCommentsToExistingFile()
		{
			// The current relationship Id must appear among the SlideIds values; First throws
			// otherwise.
			var studioComments = GetStudioCommentsForCurrentSlide();
			
			if (studioComments.Any() == false)
			{
				return;
			}
			
			var commentAuthor = _commentsWriterContext.StudioAuthor;
			
			// Positions restart once per slide and then advance after each comment.
			_commentsWriterContext.ResetStudioCommentPosition();
			
			foreach (var studioComment in studioComments)
			{
				// The index is set from the author before each comment is built, because
				// CommentBuilder only reads it.
				_commentsWriterContext.SetNextCommentIndex(commentAuthor);

				var commentEntity = _commentBuilder.CreateSegmentLevelCommentEntity(
					commentAuthor, 
					studioComment);

				_commentsWriterContext.MarkupWriter.Write(commentEntity);
				
				_commentsWriterContext.IncrementStudioCommentPosition();
				// The loop walks the copy made by ToList, so removing from the context's
				// collection doesn't disturb it. Removed comments also no longer count toward
				// ExistStudioComments.
				_commentsWriterContext.RemoveStudioComment(studioComment);
			}
		}

		private List<Comment> GetStudioCommentsForCurrentSlide()
		{
			var currentSlideId = _presentationWriterContext.SlideIds
				.First(s => s.Value == _commentsWriterContext.CurrentSlideRelId).Key;

			var slideStudioComments =
				_commentsWriterContext.StudioComments.Where(c => c.CorrespondingSlideId == currentSlideId).ToList();
			
			return slideStudioComments;
		}
	}
}
