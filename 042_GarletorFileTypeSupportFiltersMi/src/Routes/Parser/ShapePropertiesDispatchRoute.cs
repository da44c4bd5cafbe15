/*
 * Claims wps:spPr entities, sets the handled flag on DocxParserContext, and then has
 * ActiveDispatchRoutesService process the entity type with ShapePropertiesDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ShapePropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ShapePropertiesDispatchConfiguration _shapePropertiesDispatchConfiguration;

		public ShapePropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			ShapePropertiesDispatchConfiguration shapePropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_shapePropertiesDispatchConfiguration = shapePropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// wps:spPr is matched here and pic:spPr by ShapePicturePropertiesDispatchRoute, so the
			// two property elements reach the service with separate configurations.
			return entity.Name == "wps:spPr";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _shapePropertiesDispatchConfiguration);
		}
	}
}
