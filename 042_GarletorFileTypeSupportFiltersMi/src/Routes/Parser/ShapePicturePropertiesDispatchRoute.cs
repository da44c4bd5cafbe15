/*
 * Claims pic:spPr entities, marks them handled on DocxParserContext, and dispatches their entity
 * type through ActiveDispatchRoutesService using ShapePicturePropertiesDispatchConfiguration.
 * Apart from the element name and configuration, it has the same shape as the other dispatch
 * routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ShapePicturePropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ShapePicturePropertiesDispatchConfiguration _shapePicturePropertiesDispatchConfiguration;

		public ShapePicturePropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			ShapePicturePropertiesDispatchConfiguration shapePicturePropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_shapePicturePropertiesDispatchConfiguration = shapePicturePropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "pic:spPr";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
			// Only EntityType and the configuration reach the dispatch service; no attribute or
			// child of the entity is read here.
			_activeDispatch.Process(entity.EntityType, _shapePicturePropertiesDispatchConfiguration);
		}
	}
}
