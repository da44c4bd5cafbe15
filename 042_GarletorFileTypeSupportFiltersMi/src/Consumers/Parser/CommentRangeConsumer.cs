using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser
{
    /// <summary>
    /// When comments are offered for translation (their text as paragraphs of their own), the
    /// start and the end of a comment's range in a paragraph become placeholders that keep the
    /// comment's id; the writer writes them again where they are in the translation. In an
    /// equation they go into the equation's run.
    /// </summary>
    internal class CommentRangeConsumer
    {
        private readonly CommentParserContext _commentParserContext;
        private readonly ReferenceContentContext _referenceContentContext;
        private readonly DocxParserContext _docxParserContext;
        private readonly TrackChangesParserContext _trackChangesParserContext;
        private readonly EquationContext _equationContext;
        private readonly GarletorFrameworkService _garletorFrameworkService;
        private readonly EquationService _equationService;

        public CommentRangeConsumer(CommentParserContext commentParserContext, ReferenceContentContext referenceContentContext,
            DocxParserContext docxParserContext, TrackChangesParserContext trackChangesParserContext, EquationContext equationContext,
            GarletorFrameworkService garletorFrameworkService, EquationService equationService)
        {
            _commentParserContext = commentParserContext;
            _referenceContentContext = referenceContentContext;
            _docxParserContext = docxParserContext;
            _trackChangesParserContext = trackChangesParserContext;
            _equationContext = equationContext;
            _garletorFrameworkService = garletorFrameworkService;
            _equationService = equationService;
        }

        public virtual void Consume(Entity entity)
        {
            var commentId = entity.GetAttributeValue("w:id");
            var placeholder = _garletorFrameworkService.CreatePlaceholder(entity.ToString());
            placeholder.Properties.DisplayText = entity.LocalName;
            placeholder.Properties.SegmentationHint = SegmentationHint.Include;
            placeholder.Properties.SetMetaData("CommentId", commentId);
            placeholder.Properties.SetMetaData("CommentType", entity.Name);

            if (_equationContext.IsInsideEquation && _equationContext.CurrentContainer != null)
            {
                _equationContext.CurrentContainer.Add(placeholder);
                return;
            }

            _docxParserContext.AddElementInCurrentContainer(placeholder);
        }
    }
}
