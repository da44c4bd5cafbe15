/*
 * Claims wpg:grpSpPr entities and follows the same two steps as the other dispatch routes here. It
 * sets the entity handled on DocxParserContext, then asks ActiveDispatchRoutesService to process
 * the entity type with ShapeGroupPropertiesDispatchConfiguration.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ShapeGroupPropertiesDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ShapeGroupPropertiesDispatchConfiguration _shapeGroupPropertiesDispatchConfiguration;

		public ShapeGroupPropertiesDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			ShapeGroupPropertiesDispatchConfiguration shapeGroupPropertiesDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_shapeGroupPropertiesDispatchConfiguration = shapeGroupPropertiesDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			// The comparison is exact and case-sensitive, so a name with a different prefix or
			// casing is not accepted by this route.
			return entity.Name == "wpg:grpSpPr";
		}

		public void Handle(Entity entity)
		{
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _shapeGroupPropertiesDispatchConfiguration);
		}
	}
}
