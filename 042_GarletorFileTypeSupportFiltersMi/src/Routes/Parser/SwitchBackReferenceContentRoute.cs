/*
 * Accepts every entity and passes it to
 * ReferenceContentConsumerSwitchService.SwitchBackReferenceContentConsumer. Unlike
 * SwitchReferenceContentRoute, it consumes nothing itself, so its only effect is the call into the
 * service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SwitchBackReferenceContentRoute : IRoute<Entity>
	{
		private readonly ReferenceContentConsumerSwitchService _referenceContentConsumerSwitchService;

		public SwitchBackReferenceContentRoute(ReferenceContentConsumerSwitchService referenceContentConsumerSwitchService)
		{
			_referenceContentConsumerSwitchService = referenceContentConsumerSwitchService;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			_referenceContentConsumerSwitchService.SwitchBackReferenceContentConsumer(entity);
		}
	}
}
