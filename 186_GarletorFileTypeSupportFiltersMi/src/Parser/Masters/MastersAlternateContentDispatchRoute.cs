/*
 * Matches elements whose qualified name is exactly mc:AlternateContent and passes the entity type
 * with MastersAlternateContentDispatchConfiguration to ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MastersAlternateContentDispatchRoute : IRoute<Entity>
	{
		private readonly MastersAlternateContentDispatchConfiguration _configuration;
		private readonly ActiveDispatchRoutesService _dispatch;

		public MastersAlternateContentDispatchRoute(
			MastersAlternateContentDispatchConfiguration configuration,
			ActiveDispatchRoutesService dispatch
		)
		{
			_configuration = configuration;
			_dispatch = dispatch;
		}

		public bool CanHandle(Entity entity)
		{
			// This is an ordinal comparison of the full name rather than a local-name check, so
			// the same element written with another namespace prefix is not matched.
			if (entity.Name != "mc:AlternateContent")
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
