/*
 * Hands chart titles to their own dispatch configuration. Any entity whose local name is title is
 * marked handled first. Its entity type is then passed with TitleInChartDispatchConfiguration to
 * ActiveDispatchRoutesService.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration.DrawingML;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser.DrawingML
{
	internal class TitleInChartDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _docxParserContext;
		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly TitleInChartDispatchConfiguration _dispatchConfiguration;

		public TitleInChartDispatchRoute(DocxParserContext docxParserContext,
										 ActiveDispatchRoutesService activeDispatchRoutesService,
										 TitleInChartDispatchConfiguration dispatchConfiguration)
		{
			_docxParserContext = docxParserContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_dispatchConfiguration = dispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// This compares the local name rather than the full Name that the other routes in this
			// folder check.
			return entity.LocalNameIs("title");
		}

		public void Handle(Entity entity)
		{
			_docxParserContext.SetEntityHandled();

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}
	}
}
