/*
 * Turns bilingual comments into writer-side Comment objects for a PowerPoint target. Slide-level
 * comments are dropped when the modern comments feature is on, while file-level comments are
 * always added. Both paths share one Author, built from the first comment converted and kept on
 * the shared comments context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments
{
	internal class CommentsProcessor : CommentsProcessorBase
	{
		private readonly CommentsWriterContext _commentsWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;

		public CommentsProcessor(CommentsWriterContext commentsWriterContext, PptxTextConversionService pptxTextConversionService, PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext) : base(pptxTextConversionService, powerPointWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_presentationWriterContext = presentationWriterContext;
		}

		protected override void AddStudioCommentToWriterContext(IComment comment, string slideId)
		{
			// With modern comments enabled, slide-bound comments are not queued at all, so nothing
			// from this path reaches the context.
			if (_presentationWriterContext.IsModernComentsFeatureEnabled)
			{
				return;
			}

			Comment studioComment = CreateComment(comment);

			// A null slide id leaves CorrespondingSlideId at the value a new Comment starts with.
			if (slideId != null)
			{
				studioComment.CorrespondingSlideId = slideId;
			}

			_commentsWriterContext.AddStudioComment(studioComment);
		}

		protected override void AddFileLevelStudioCommentsToWriterContext(IComment comment)
		{
			Comment studioComment = CreateComment(comment);
			_commentsWriterContext.AddFileLevelComment(studioComment);
		}

		private Comment CreateComment(IComment studioComment)
		{
			// The author is created only once, from whichever comment arrives first. Later
			// comments reuse it even when their own Author differs: a comment by author A followed
			// by one by author B are both attributed to A, with A's initial.
			if (_commentsWriterContext.StudioAuthor == null)
			{
				_commentsWriterContext.StudioAuthor = new Author
				{
					Name = ConvertBackward(studioComment.Author),
					Initials = GetAuthorInitials(studioComment.Author),
				};
			}

			return new Comment
			{
				Content = ConvertBackward(studioComment.Text),
				Author = _commentsWriterContext.StudioAuthor,
				Date = studioComment.Date.ToUniversalTime()
			};
		}
	}
}
