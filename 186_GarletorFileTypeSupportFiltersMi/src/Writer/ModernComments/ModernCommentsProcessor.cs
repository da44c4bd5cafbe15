/*
 * Turns Studio comments into modern comment records held in the shared writer context, tied either
 * to a slide or to the file, for the routes that later write them out. Each record gets a new
 * braced GUID id, text converted backward, and a UTC creation time. All records share one Studio
 * author object, created from the first comment processed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Common.Text;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Common;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
	internal class ModernCommentsProcessor : CommentsProcessorBase
	{
		private readonly ModernCommentsWriterContext _commentsWriterContext;
		private readonly PresentationWriterContext _presentationWriterContext;
        private readonly IGuidGenerator _guidGenerator;

        public ModernCommentsProcessor(ModernCommentsWriterContext commentsWriterContext, PptxTextConversionService pptxTextConversionService, PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext, IGuidGenerator guidGenerator) : base(pptxTextConversionService, powerPointWriterContext)
		{
			_commentsWriterContext = commentsWriterContext;
			_presentationWriterContext = presentationWriterContext;
            _guidGenerator = guidGenerator;
        }

		protected override void AddStudioCommentToWriterContext(IComment comment, string slideId)
		{
			// Slide comments are dropped when the modern comments feature is off, while the
			// file-level path below has no such check.
			if (!_presentationWriterContext.IsModernComentsFeatureEnabled)
			{
				return;
			}

            Parser.ModernComments.Comment modernComment = CreateComment(comment);
            
            // A null slide id leaves CorrespondingSlideId untouched.
            if (slideId != null)
			{
				modernComment.CorrespondingSlideId = slideId;
			}

			_commentsWriterContext.AddStudioComment(modernComment);
		}

        protected override void AddFileLevelStudioCommentsToWriterContext(IComment comment)
        {
            Parser.ModernComments.Comment modernComment = CreateComment(comment);
            _commentsWriterContext.AddFileLevelComment(modernComment);
        }

        private Parser.ModernComments.Comment CreateComment(IComment studioComment)
        {
            // Only the first comment creates the author, from its own author name. Later comments
            // reuse that object even if their author differs, and the author route may still
            // replace its id.
            if (_commentsWriterContext.StudioAuthor == null)
            {
                // Format "B" wraps the 32 hex digits, grouped by hyphens, in braces.
                _commentsWriterContext.StudioAuthor = new Parser.ModernComments.Author()
                {
                    Id = _guidGenerator.GenerateGuid().ToString("B"),
                    Name = ConvertBackward(studioComment.Author),
                    Initials = GetAuthorInitials(studioComment.Author)
                };
            }

            return new Parser.ModernComments.Comment()
            {
                Id = _guidGenerator.GenerateGuid().ToString("B"),
                Content = ConvertBackward(studioComment.Text),
                Author = _commentsWriterContext.StudioAuthor,
                Created = studioComment.Date.ToUniversalTime()
            };
        }
    }
}
