/*
 * Forwards each entity named wpg:wgp to the group consumer. It leaves the handled state of the
 * parser context alone, and any other name is ignored.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GroupRoute
	{
		private readonly GroupConsumer _groupConsumer;

		public GroupRoute(GroupConsumer groupConsumer)
		{
			_groupConsumer = groupConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "wpg:wgp")
			{
				return;
			}

			_groupConsumer.Consume(entity);
		}
	}
}
