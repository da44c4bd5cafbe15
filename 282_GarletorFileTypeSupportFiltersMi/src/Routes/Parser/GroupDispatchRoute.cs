/*
 * Reacts only to entities named wpg:wgp. For those, it marks the entity as handled and hands the
 * entity's type and the group dispatch configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GroupDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly GroupDispatchConfiguration _groupDispatchConfiguration;

		public GroupDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, GroupDispatchConfiguration groupDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_groupDispatchConfiguration = groupDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// GroupRoute tests the same name but consumes the entity instead of dispatching it.
			if (entity.Name != "wpg:wgp")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _groupDispatchConfiguration);
		}
	}
}
