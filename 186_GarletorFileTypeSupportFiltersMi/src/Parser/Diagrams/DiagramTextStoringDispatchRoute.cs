/*
 * Passes each dgm:t entity's type, together with DiagramTextStoringDispatchConfiguration, to the
 * active dispatch service. That configuration includes this route, so nested dgm:t elements are
 * handed over the same way.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Diagrams
{
	internal class DiagramTextStoringDispatchRoute : IRoute<Entity>
	{
		private readonly ActiveDispatchRoutesService _dispatch;
		private readonly DiagramTextStoringDispatchConfiguration _configuration;

		public DiagramTextStoringDispatchRoute(ActiveDispatchRoutesService dispatch, 
			DiagramTextStoringDispatchConfiguration configuration)
		{
			_dispatch = dispatch;
			_configuration = configuration;
		}

		public bool CanHandle(Entity entity)
		{
			// Unlike DiagramTextRoute, this check does not exclude end tags, so the closing dgm:t
			// reaches Process too.
			if(entity.Name != "dgm:t")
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
