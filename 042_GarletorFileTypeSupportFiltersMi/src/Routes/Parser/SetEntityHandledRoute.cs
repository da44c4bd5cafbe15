/*
 * Marks the current entity as handled on the shared DocxParserContext for every entity it
 * receives; CanHandle accepts all of them, and no other state is read or changed.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SetEntityHandledRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;

		public SetEntityHandledRoute(DocxParserContext docxParserContext)
		{
			_docxParserContext = docxParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();
		}
	}
}
