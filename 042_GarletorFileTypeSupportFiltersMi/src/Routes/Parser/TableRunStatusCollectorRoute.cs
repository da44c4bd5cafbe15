/*
 * On each end tag of a run element, asks the table parser context to collect the text-run status
 * for the table. Other forms of the run element and all other elements are ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;


namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	using Constants = Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Constants.Constants;

	internal class TableRunStatusCollectorRoute : IRoute<Entity>
	{
		private readonly TableParserContext _tableParserContext;

		public TableRunStatusCollectorRoute(TableParserContext tableParserContext)
		{
			_tableParserContext = tableParserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == Constants.w_r && entity.IsEndTag(); 
		}

		public void Handle(Entity entity)
		{
			// No open-table check is made here, unlike in the paragraph- and run-properties end
			// routes.
			_tableParserContext.CollectTextRunStatusFromTable();
		}
	}
}
