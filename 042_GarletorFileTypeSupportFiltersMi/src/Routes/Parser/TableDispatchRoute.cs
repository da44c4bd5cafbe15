/*
 * Hands every table element to the active dispatch service with the table dispatch configuration.
 * The element may be a start, end or self-closing tag. Handle first calls SetEntityHandled on the
 * parser context.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DocxParserContext _context;
		private readonly TableDispatchConfiguration _tableDispatchConfiguration;

		public TableDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, TableDispatchConfiguration tableDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_tableDispatchConfiguration = tableDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// Only the name is matched; the tag kind is left to the dispatch service through the
			// entity type passed in Handle.
			return entity.Name == Constants.w_tbl;
		}

		public void Handle(Entity entity)
		{
			// The flag is set before dispatch, so it holds whatever the configured routes do.
			_context.SetEntityHandled();

			_activeDispatch.Process(entity.EntityType, _tableDispatchConfiguration);
		}
	}
}
