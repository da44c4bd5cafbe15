/*
 * Forwards every table-row element, whatever its tag kind, to the active dispatch service with the
 * table-row dispatch configuration. Handle first calls SetEntityHandled on the parser context,
 * then passes the entity's type on to the service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableRowDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly TableRowDispatchConfiguration _tableRowDispatchConfiguration;

		public TableRowDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, TableRowDispatchConfiguration tableRowDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_tableRowDispatchConfiguration = tableRowDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The row is matched by name only; start and end are told apart through the entity
			// type given to the service.
			return entity.Name == Constants.w_tr;
		}

		public void Handle(Entity entity)
		{
			// The flag is set before dispatch, so it holds whatever the configured routes do.
			_context.SetEntityHandled();

			_activeDispatch.Process(entity.EntityType, _tableRowDispatchConfiguration);
		}
	}
}
