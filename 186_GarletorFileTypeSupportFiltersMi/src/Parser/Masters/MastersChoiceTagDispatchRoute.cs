/*
 * Matches elements named exactly mc:Choice and passes the entity type with
 * MastersChoiceTagDispatchConfiguration to ActiveDispatchRoutesService.Process; that configuration
 * lists this route too, so a Choice nested inside a Choice matches again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Masters
{
	internal class MastersChoiceTagDispatchRoute : IRoute<Entity>
	{
		private readonly MastersChoiceTagDispatchConfiguration _configuration;
		private readonly ActiveDispatchRoutesService _dispatch;

		public MastersChoiceTagDispatchRoute(
			MastersChoiceTagDispatchConfiguration configuration,
			ActiveDispatchRoutesService dispatch
		)
		{
			_configuration = configuration;
			_dispatch = dispatch;
		}

		public bool CanHandle(Entity entity)
		{
			// Full-name ordinal comparison: the mc prefix must appear literally, and entities of
			// every type with that name pass.
			if (entity.Name != "mc:Choice")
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
