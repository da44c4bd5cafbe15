/*
 * Claims wps:wsp entities, flags them handled on DocxParserContext, and passes only the entity's
 * type to ActiveDispatchRoutesService, along with ShapeDispatchConfiguration. ShapeRoute in this
 * document matches the same element name but passes the whole entity to ShapeConsumer instead.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class ShapeDispatchRoute : IRoute<Entity>
	{
		private readonly DocxParserContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly ShapeDispatchConfiguration _shapeDispatchConfiguration;

		public ShapeDispatchRoute(DocxParserContext context, ActiveDispatchRoutesService activeDispatch,
			ShapeDispatchConfiguration shapeDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_shapeDispatchConfiguration = shapeDispatchConfiguration;
		}

		public bool CanHandle(Entity entity)
		{
			return entity.Name == "wps:wsp";
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before dispatch, so it is already in place while the
			// configured routes run.
			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _shapeDispatchConfiguration);
		}
	}
}
