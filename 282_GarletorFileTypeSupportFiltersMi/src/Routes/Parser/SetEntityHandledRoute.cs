/*
 * Marks the current entity as handled in the parser context whenever it is called. It never
 * inspects the entity's name, type or content.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class SetEntityHandledRoute
	{
		private readonly DocxParserProcessingContext _docxParserContext;

		public SetEntityHandledRoute(DocxParserProcessingContext docxParserContext)
		{
			_docxParserContext = docxParserContext;
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();
		}
	}
}
