/*
 * Marks the span of an equation in the equation context and builds its placeholder. A start tag
 * sets the inside-equation flag, building the placeholder first when the equation lies inside a
 * comment range. The end tag builds the placeholder if none exists yet, records content metadata
 * for it under the element's name, and clears the per-expression state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation
{
    internal class EquationConsumer
    {
        private readonly EquationContext _equationContext;
        private readonly CommentParserContext _commentParserContext;
        private readonly EquationService _equationService;

        public EquationConsumer(EquationContext equationContext,
                                CommentParserContext commentParserContext,
                                EquationService equationService)
        {
            _equationContext = equationContext;
            _commentParserContext = commentParserContext;
            _equationService = equationService;
        }

        public virtual void Consume(Entity entity)
        {
            if (entity.IsStartTag())
            {
                if (_commentParserContext.IsInsideCommentRange)
                {
                    // Inside a comment range the placeholder is built as soon as the equation
                    // starts rather than at its end.
                    _equationService.BuildPlaceholderTag();
                }
                _equationContext.IsInsideEquation = true;
            }
            else if (entity.IsEndTag())
            {
                // Outside a comment range no placeholder was built at the start, so it is built
                // here before the metadata needs it.
                if (_equationContext.EquationPlaceholder == null)
                {
                    _equationService.BuildPlaceholderTag();
                }
                _equationService.SetEquationContentMetadata(entity.Name, _equationContext.EquationPlaceholder);
                _equationContext.ClearAfterEachMathExpr();
            }
        }
    }
}
