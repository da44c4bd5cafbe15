/*
 * Forwards each entity named v:group to the old-group consumer. It ignores other names and does
 * not change the parser context's handled state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class OldGroupRoute
	{
		private readonly OldGroupConsumer _oldGroupConsumer;

		public OldGroupRoute(OldGroupConsumer oldGroupConsumer)
		{
			_oldGroupConsumer = oldGroupConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "v:group")
			{
				return;
			}

			_oldGroupConsumer.Consume(entity);
		}
	}
}
