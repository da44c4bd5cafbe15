/*
 * Tracks table nesting and routes table content to a dedicated bilingual content handler. On a
 * start tag it opens a table, switches in a TableBilingualContentHandler unless one is already
 * switched, and pushes state. On an end tag it closes the table and creates a structure unit for a
 * non-translatable table. It switches the handler back only after the outermost table closes and
 * this route added the handler, then pops state. Once no tables remain open, it outputs and resets
 * the collected units.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.ContentHandlers;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;
		private readonly SwitchCurrentInstanceService _switchCurrentInstanceService;
		private readonly TableParserService _tableService;

		public TableRoute(TableParserContext tableParserContext, SwitchCurrentInstanceService switchCurrentInstanceService, TableParserService tableService)
		{
			_tableParserContext = tableParserContext;
			_switchCurrentInstanceService = switchCurrentInstanceService;
			_tableService = tableService;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == Constants.w_tbl;
		}

		public void Handle(Entity entity)
		{
			// Start and end are tested separately, so an entity that is neither changes nothing.
			if (entity.IsStartTag())
			{
				_tableParserContext.OpenTable();

				SwitchContentHandlerToTableBilingualContentHandler();

				_tableParserContext.PushState();

				return;
			}

			if (entity.IsEndTag())
			{
				_tableParserContext.CloseTable();

				_tableService.CreateStructureParagraphUnitForNonTranslatableTable();

				SwitchBackContentHandler();

				_tableParserContext.PopState();

				// When a nested table closes, its units stay collected until the outermost table
				// ends.
				if (!_tableParserContext.AllTablesAreClosed())
				{
					return;
				}

				_tableService.OutputParagraphUnitsFromTableParserContext();

				_tableParserContext.ResetCurrentTableContent();
			}
		}

		private void SwitchContentHandlerToTableBilingualContentHandler()
		{
			// If a handler is already switched, for example by an outer table, no second handler
			// is stacked and the added flag keeps its earlier value.
			if (_switchCurrentInstanceService.IsSwitched<IBilingualContentHandler>())
			{
				return;
			}

			var contentHandler = new TableBilingualContentHandler(_tableParserContext);

			_switchCurrentInstanceService.SwitchCurrentInstance<IBilingualContentHandler>(contentHandler);

			_tableParserContext.TableBilingualContentHandlerWasAdded = true;
		}

		private void SwitchBackContentHandler()
		{
			// The flag stops this route from switching back a handler it never switched in.
			if (_tableParserContext.AllTablesAreClosed() &&
				_tableParserContext.TableBilingualContentHandlerWasAdded)
			{
				_switchCurrentInstanceService.SwitchBackToPreviousInstance<IBilingualContentHandler>();

				// The flag is cleared so the next outermost table can switch in a new handler.
				_tableParserContext.TableBilingualContentHandlerWasAdded = false;
			}
		}
	}
}
