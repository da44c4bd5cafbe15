using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// When comments are extracted for translation, the paragraphs of a comment are output after
    /// the paragraph it comments on, under a structure paragraph unit of their own.
    /// </summary>
    internal class StructureParagraphUnitForCommentConsumer
    {
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly CommentParserContext _commentParserContext;
        private readonly ParagraphUnitOutputService _paragraphUnitOutputService;

        public StructureParagraphUnitForCommentConsumer(GarletorFrameworkService garletorFrameworkService,
            CommentParserContext commentParserContext, ParagraphUnitOutputService paragraphUnitOutputService)
        {
            _garletorFrameworkService = garletorFrameworkService;
            _commentParserContext = commentParserContext;
            _paragraphUnitOutputService = paragraphUnitOutputService;
        }

        /// <summary>
        /// A comment without paragraphs outputs nothing; its paragraphs are output once.
        /// </summary>
        public virtual void Consume(string commentId)
        {
            var commentParagraphUnits = _commentParserContext.FindByCommentId(commentId);
            if (commentParagraphUnits.Count == 0)
            {
                return;
            }

            var structureParagraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit();
            _paragraphUnitOutputService.OutputStructureParagraphUnitAndSubParagraphsUnits(structureParagraphUnit, commentParagraphUnits);
            _commentParserContext.RemoveSubParagraphUnits(commentParagraphUnits);
        }
    }
}
