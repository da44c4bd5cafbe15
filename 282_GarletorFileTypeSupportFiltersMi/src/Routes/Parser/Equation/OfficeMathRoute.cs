/*
 * Marks each m:oMath entity as handled and passes it to the equation consumer; every other entity
 * is ignored, and Handle is virtual so it can be overridden.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation
{
    internal class OfficeMathRoute
    {
        private readonly DocxParserProcessingContext _docxParserContext;
        private readonly EquationConsumer _equationConsumer;

        public OfficeMathRoute(DocxParserProcessingContext docxParserContext, EquationConsumer equationConsumer)
        {
            _docxParserContext = docxParserContext;
            _equationConsumer = equationConsumer;
        }

        public virtual void Handle(Entity entity)
        {
            if (entity.Name != "m:oMath")
            {
                return;
            }

            // The flag is set before the consumer runs.
            _docxParserContext.SetEntityHandled();

            _equationConsumer.Consume(entity);
        }
    }
}
