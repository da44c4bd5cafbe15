/*
 * Sends the markup-compatibility Choice element to a nested dispatch. When an entity matches, its
 * type and a Choice-specific route configuration go to the shared dispatch service, which decides
 * what runs next.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Drawings
{
	internal class ChoiceTagDispatchRoute : IRoute<Entity>
	{
		private readonly ChoiceTagDispatchConfiguration _configuration;
		private readonly ActiveDispatchRoutesService _dispatch;

		public ChoiceTagDispatchRoute(ChoiceTagDispatchConfiguration configuration, ActiveDispatchRoutesService dispatch)
		{
			_configuration = configuration;
			_dispatch = dispatch;
		}

		public bool CanHandle(Entity entity)
		{
			// The full qualified name is compared, so the prefix must be exactly "mc".
			if (entity.Name != "mc:Choice") return false;

			return true;
		}

		public void Handle(Entity entity) => _dispatch.Process(entity.EntityType, _configuration);
	}
}
