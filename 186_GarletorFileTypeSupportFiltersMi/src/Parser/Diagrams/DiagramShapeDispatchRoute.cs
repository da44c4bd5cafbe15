/*
 * Matches shape elements by local name. On a match, it passes the entity type and
 * DiagramShapeDispatchConfiguration to the active dispatch service, and that configuration lists
 * this route again for nested shapes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramShapeDispatchRoute: IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _dispatch;
		private readonly DiagramShapeDispatchConfiguration _configuration;

		public DiagramShapeDispatchRoute(ActiveDispatchRoutesService dispatch, DiagramShapeDispatchConfiguration configuration)
		{
			_dispatch = dispatch;
			_configuration = configuration;
		}

		public bool CanHandle(Entity entity)
		{
			// There is no end-tag test, so a closing tag with local name sp also returns true.
			if (!entity.LocalNameIs("sp"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			_dispatch.Process(entity.EntityType, _configuration);
		}
	}
}
