/*
 * Recognises the defaultTextStyle element and hands its entity type to ActiveDispatchRoutesService
 * along with DefaultTextStylesDispatchConfiguration. That configuration's route list starts with
 * this route, then adds the default-text-style, default-paragraph-property and list-level routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.SlideTemplates
{
	/// <summary>
	/// This route handles the stuff inside of a "defaultTextStyle" tag
	/// Further dispatchers/processors/whatever depending on what the route handles
	/// </summary>
	internal class DefaultTextStylesDispatchRoute : IRoute<Entity>
	{
		// handlers

		private readonly DefaultTextStylesDispatchConfiguration _dispatchConfiguration;
	    private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;

	    public DefaultTextStylesDispatchRoute(DefaultTextStylesDispatchConfiguration dispatchConfiguration, ActiveDispatchRoutesService activeDispatchRoutesService)
		{
			_dispatchConfiguration = dispatchConfiguration;
		    _activeDispatchRoutesService = activeDispatchRoutesService;
		}

		#region IRoute<IEntity> Members

		public bool CanHandle(Entity entity)
		{
			// Only the local name is checked, so both the start tag and the end tag of the element
			// match.
			return entity.LocalNameIs("defaultTextStyle");
		}

		public void Handle(Entity entity)
		{
			// Only the entity type is passed on, not the entity. The injected configuration builds
			// its route list on the first Routes call and keeps that list for later calls.
			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
		}

		#endregion
	}
}
