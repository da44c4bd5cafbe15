/*
 * Consumes an m:oMathPara entity through EquationConsumer after flagging it as handled in the
 * shared DocxParserContext.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    /// <summary>
    /// Organizes the consumption of a given office math paragraph entity.
    /// </summary>
    internal class OfficeMathParagraphRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        private readonly EquationConsumer _equationConsumer;
        public OfficeMathParagraphRoute(
            DocxParserContext docxParserContext,
            EquationConsumer equationConsumer)
        {
            _docxParserContext = docxParserContext;
            _equationConsumer = equationConsumer;
        }

        /// <summary>
        /// Any tag type matches, so both the opening and the closing m:oMathPara are passed to the
        /// consumer.
        /// </summary>
        public bool CanHandle(Entity entity)
        {
            return entity.Name == "m:oMathPara";
        }

        public void Handle(Entity entity)
        {
            // The entity is flagged as handled before it is consumed, in the same order as
            // OfficeMathRoute.
            _docxParserContext.SetEntityHandled();
            _equationConsumer.Consume(entity);
        }
    }
}
