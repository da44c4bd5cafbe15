/*
 * Claims w:smartTag entities, marks them handled on DocxParserContext, and passes the entity type
 * with SmartTagDispatchConfiguration to ActiveDispatchRoutesService. It follows the same pattern
 * as the shape dispatch routes in this document.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SmartTagDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _parserContext;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly SmartTagDispatchConfiguration _smartTagDispatchConfiguration;

		public SmartTagDispatchRoute(DocxParserContext parserContext, ActiveDispatchRoutesService activeDispatch,
			SmartTagDispatchConfiguration smartTagDispatchConfiguration)
		{
			_activeDispatch = activeDispatch;
			_smartTagDispatchConfiguration = smartTagDispatchConfiguration;
			_parserContext = parserContext;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "w:smartTag";
		}

		public void Handle(Entity entity)
		{
			// Setting the handled flag first means it is already set while the dispatch runs; no
			// attribute of the smart tag itself is read here.
			_parserContext.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _smartTagDispatchConfiguration);
		}
	}
}
