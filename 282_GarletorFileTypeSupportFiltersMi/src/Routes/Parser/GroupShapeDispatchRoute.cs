/*
 * Reacts only to entities named wpg:grpSp. For those, it marks the entity as handled and passes
 * the entity's type and the group-shape dispatch configuration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.DispatchConfiguration;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Routes.Parser
{
	internal class GroupShapeDispatchRoute
	{
		private readonly DocxParserProcessingContext _context;
		private readonly ActiveDispatchRoutesService _activeDispatch;
		private readonly GroupShapeDispatchConfiguration _groupShapeDispatchConfiguration;

		public GroupShapeDispatchRoute(DocxParserProcessingContext context, ActiveDispatchRoutesService activeDispatch, GroupShapeDispatchConfiguration groupShapeDispatchConfiguration)
		{
			_context = context;
			_activeDispatch = activeDispatch;
			_groupShapeDispatchConfiguration = groupShapeDispatchConfiguration;
		}

		public void Handle(Entity entity)
		{
			// GroupShapeRoute matches this same name, but it sends the entity to a consumer rather
			// than to a dispatch configuration.
			if (entity.Name != "wpg:grpSp")
			{
				return;
			}

			_context.SetEntityHandled();
			_activeDispatch.Process(entity.EntityType, _groupShapeDispatchConfiguration);
		}
	}
}
