/*
 * Routes the "m:oMathPara" element. It marks the entity handled in the parser context and then
 * hands the whole entity to the equation consumer; every other entity passes through with no
 * effect.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser.Equation;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser.Equation
{
	internal class OfficeMathParagraphRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;
		private readonly EquationConsumer _equationConsumer;

		public OfficeMathParagraphRoute(DocxParserProcessingContext docxParserContext, EquationConsumer equationConsumer)
		{
			_docxParserContext = docxParserContext;
			_equationConsumer = equationConsumer;
		}

		public virtual void Handle(Entity entity)
		{
			if (entity.Name != "m:oMathPara")
			{
				return;
			}
			_docxParserContext.SetEntityHandled();
			_equationConsumer.Consume(entity);
		}
	}
}
