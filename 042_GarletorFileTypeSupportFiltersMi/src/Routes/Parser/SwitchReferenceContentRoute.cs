/*
 * Accepts every entity, asks ReferenceContentConsumerSwitchService to choose a consumer for it,
 * and feeds that same entity to the returned consumer.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.Parser
{
	internal class SwitchReferenceContentRoute : IRoute<Entity>
	{
		private readonly ReferenceContentConsumerSwitchService _referenceContentConsumerSwitchService;

		public SwitchReferenceContentRoute(ReferenceContentConsumerSwitchService referenceContentConsumerSwitchService)
		{
			_referenceContentConsumerSwitchService = referenceContentConsumerSwitchService;
		}

		public bool CanHandle(Entity entity)
		{
			return true;
		}

		public void Handle(Entity entity)
		{
			// The consumer is chosen per entity before Consume is called, so the entity that
			// causes the switch is itself processed by the newly returned consumer.
			var consumer = _referenceContentConsumerSwitchService.SwitchReferenceContentConsumer(entity);
			consumer.Consume(entity);
		}
	}
}
