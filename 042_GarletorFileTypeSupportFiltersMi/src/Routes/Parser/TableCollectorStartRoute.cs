/*
 * Starts collecting a table when an entity is recognised as a table start tag. Handle saves the
 * docx parser state and makes the current table content's handler the active bilingual content
 * handler. It then feeds the start entity into the current XML content; TableCollectorEndRoute
 * later reverses the state push and the handler switch.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class TableCollectorStartRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly DocxParserContext _docxParserContext;
		private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;

		public TableCollectorStartRoute(TableParserContext tableParserContext, DocxParserContext docxParserContext, SwitchCurrentInstanceService switchCurrentInstanceService)
		{
			_tableParserContext = tableParserContext;
			_docxParserContext = docxParserContext;
			_switchCurrentInstanceService = switchCurrentInstanceService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.IsStartOfTableTag();
		}

		public void Handle(Entity entity)
		{
			// The state is pushed before the switch, so the matching pop in the end route returns
			// to the state from before the table.
			_docxParserContext.PushState();

			_switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(_tableParserContext.CurrentContent.ContentHandler);

			// The start tag itself goes into the collected XML, so the markup that is gathered
			// begins with the table element.
			_tableParserContext.UpdateCurrentXmlContent(entity);
		}
	}
}
