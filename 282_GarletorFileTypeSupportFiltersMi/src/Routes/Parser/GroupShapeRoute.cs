/*
 * Forwards each entity named wpg:grpSp to the group-shape consumer. It ignores every other name
 * and does not touch the parser context's handled state.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Consumers.Parser;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GroupShapeRoute
	{
		private readonly GroupShapeConsumer _groupShapeConsumer;

		public GroupShapeRoute(GroupShapeConsumer groupShapeConsumer)
		{
			_groupShapeConsumer = groupShapeConsumer;
		}

		public void Handle(Entity entity)
		{
			if (entity.Name != "wpg:grpSp")
			{
				return;
			}

			_groupShapeConsumer.Consume(entity);
		}
	}
}
