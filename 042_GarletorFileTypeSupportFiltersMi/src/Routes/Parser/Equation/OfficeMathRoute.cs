/*
 * Consumes a standalone m:oMath through EquationConsumer after flagging it as handled in
 * DocxParserContext. An m:oMath inside an m:oMathPara is refused by looking up the enclosing
 * scope.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.Equation
{
    /// <summary>
    /// Organizes the consumption of a given office math entity.
    /// </summary>
    internal class OfficeMathRoute : IRoute<Entity>
    {
        private readonly DocxParserContext _docxParserContext;
        /// <summary>
        /// The scope context supplies the enclosing-element lookup used to spot an outer
        /// m:oMathPara.
        /// </summary>
        private readonly EntityScopeContext _entityScopeContext;
        private readonly EquationConsumer _equationConsumer;
        
        public OfficeMathRoute(
         DocxParserContext docxParserContext,
         EntityScopeContext entityScopeContext,
         EquationConsumer equationConsumer)
        {
            _docxParserContext = docxParserContext;
            _entityScopeContext = entityScopeContext;
            _equationConsumer = equationConsumer;
        }

        public bool CanHandle(Entity entity)
        {
            // Any tag type of m:oMath passes the name test; the scope check that follows is what
            // excludes nested equations.
            if (entity.Name != "m:oMath") return false;

            // if office math is inside office math paragraph then do not handle it
            if (_entityScopeContext.PreviousScope("m:oMathPara") != null) return false;

            return true;
        }

        public void Handle(Entity entity)
        {
            // Flagging before consuming matches OfficeMathParagraphRoute, so both equation forms
            // are marked the same way.
            _docxParserContext.SetEntityHandled();
            _equationConsumer.Consume(entity);
        }
    }
}
