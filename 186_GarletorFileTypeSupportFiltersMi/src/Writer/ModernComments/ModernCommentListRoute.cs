/*
 * Writes the Studio comments that belong to the slide whose comment list is being rewritten into
 * that list, as modern comment elements. The slide is found by mapping the current slide
 * relationship id back to its slide id. Each comment gets the slide's creation id before its
 * markup is built with the target language's culture name.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Comments;
using Parser = Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.Presentation;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Writer.ModernComments
{
    internal class ModernCommentListRoute : CommentListRouteBase
    {
        private readonly ModernCommentsWriterContext _commentsWriterContext;
        private readonly PresentationWriterContext _presentationWriterContext;
        private readonly PowerPointWriterContext _powerPointWriterContext;

        public ModernCommentListRoute(ModernCommentsWriterContext commentsWriterContext, PresentationWriterContext presentationWriterContext, PowerPointWriterContext powerPointWriterContext)
            : base(commentsWriterContext, powerPointWriterContext, presentationWriterContext)
        {
            _commentsWriterContext = commentsWriterContext;
            _presentationWriterContext = presentationWriterContext;
            _powerPointWriterContext = powerPointWriterContext;
        }

        protected override void AddStudioCommentsToExistingFile()
        {
            var studioCommentsForCurrentSlide = GetStudioCommentsForCurrentSlide();
            if (!studioCommentsForCurrentSlide.Any())
            {
                return;
            }

            string slideCreationId = GetSlideCreationId(_commentsWriterContext.CurrentSlideRelId);
            // The loop walks a separate list made by ToList, so removing each written comment from
            // the context does not disturb it. The removal keeps the same comment from being
            // written again.
            foreach (var studioComment in studioCommentsForCurrentSlide)
            {
                studioComment.SlideCreationId = slideCreationId;
                var commentEntity = ModernStudioCommentsWriter.CreateCommentEntity(studioComment, _powerPointWriterContext.TargetLanguage.CultureInfo.Name);
                _commentsWriterContext.MarkupWriter.Write(commentEntity);
                _commentsWriterContext.RemoveStudioComment(studioComment);
            }
        }

        private string GetSlideCreationId(string slideId)
        {
            // The lookup key is the current slide relationship id, and a missing entry yields null
            // as the creation id.
            if (_powerPointWriterContext.SlideCreationIds.ContainsKey(slideId))
	        {
                return _powerPointWriterContext.SlideCreationIds[slideId];
	        }

            return null;
        }

        private List<Parser.ModernComments.Comment> GetStudioCommentsForCurrentSlide()
        {
            // SlideIds maps slide id to relationship id and is searched here by value. First
            // throws if no entry holds the current relationship id.
            var currentSlideId = _presentationWriterContext.SlideIds.First(s => s.Value == _commentsWriterContext.CurrentSlideRelId).Key;
            return _commentsWriterContext.StudioComments
                .Where(c => c.CorrespondingSlideId == currentSlideId).ToList();
        }
    }
}
