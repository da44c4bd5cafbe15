/*
 * Hands every table-properties element, whether start, end or self-closing, to the active dispatch
 * service along with the table-properties dispatch configuration. Handle first calls
 * SetEntityHandled on the parser context, then passes on only the entity's type.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TablePropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly DocxParserContext _context;
		private readonly TablePropertiesDispatchConfiguration _tablePropertiesDispatchConfiguration;

		public TablePropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch, TablePropertiesDispatchConfiguration tablePropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_tablePropertiesDispatchConfiguration = tablePropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The name is the only test; telling start from end is left to the dispatch service.
			return entity.Name == Constants.w_tblPr;
		}

		public void Handle(Entity entity)
		{
			// The flag is set ahead of dispatch, so it stands whatever the configured routes do.
			_context.SetEntityHandled();

			_activeDispatch.Process(entity.EntityType, _tablePropertiesDispatchConfiguration);
		}
	}
}
