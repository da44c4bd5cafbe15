/*
 * Sends every table-cell element to the active dispatch service, together with the table-cell
 * dispatch configuration. CanHandle checks only the name, so start, end and self-closing cell tags
 * all reach Handle. Handle first calls SetEntityHandled on the parser context, then passes the
 * entity's type on to the service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableCellDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly TableCellDispatchConfiguration _tableCellDispatchConfiguration;

		public TableCellDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, TableCellDispatchConfiguration tableCellDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_tableCellDispatchConfiguration = tableCellDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The name alone decides the match; the tag kind reaches the dispatch service through
			// the entity type.
			return entity.Name == Constants.w_tc;
		}

		public void Handle(Entity entity)
		{
			// The flag is set before dispatch, so it stays set whatever the configured routes do.
			_context.SetEntityHandled();

			_activeDispatch.Process(entity.EntityType, _tableCellDispatchConfiguration);
		}
	}
}
