/*
 * Closes a table collection when the entity before the last one is a table end tag. Handle builds
 * a structure paragraph unit from the collected table markup and restores the docx parser state.
 * It then hands the table's paragraph units to the parser context as subparagraph units, clears
 * the current table content and switches the bilingual content handler back. Together these undo
 * the state push and the handler switch made by TableCollectorStartRoute.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class TableCollectorEndRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly DocxParserContext _docxParserContext;
		private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
		private readonly GarletorFrameworkService _garletorFrameworkService;

		public TableCollectorEndRoute(TableParserContext tableParserContext, DocxParserContext docxParserContext, SwitchCurrentInstanceService switchCurrentInstanceService, GarletorFrameworkService garletorFrameworkService)
		{
			_tableParserContext = tableParserContext;
			_docxParserContext = docxParserContext;
			_switchCurrentInstanceService = switchCurrentInstanceService;
			_garletorFrameworkService = garletorFrameworkService;
		}

		public bool CanHandle(Entity entity)
		{
			// The match depends on the entity before the last in the parser's entity list, not on
			// the entity passed in.
			var previousEntity = _docxParserContext.Entities.LastButOne();

			return previousEntity.IsEndOfTableTag();
		}

		public void Handle(Entity entity)
		{
			// The structure unit is added first, so it is among the paragraph units handed on two
			// steps later.
			SetTableXmlAsStructureParagraphUnit();

			// This pop pairs with the PushState in TableCollectorStartRoute; without it the saved
			// state would stay on the stack.
			_docxParserContext.PopState();

			_docxParserContext.AddSubparagraphUnits(_tableParserContext.ParagraphUnits);

			_tableParserContext.ResetCurrentTableContent();

			_switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();
		}

		private void SetTableXmlAsStructureParagraphUnit()
		{
			// It is created with argument 0 and then given the table's current id and the
			// collected XML tag content as default context metadata.
			var paragraphUnit = _garletorFrameworkService.CreateStructureParagraphUnit(0);

			paragraphUnit.SetDefaultContextMetadata(_tableParserContext.CurrentId, _tableParserContext.CurrentContent.Xml.CollectTagContent());

			_tableParserContext.AddParagraphUnit(paragraphUnit);
		}
	}
}
