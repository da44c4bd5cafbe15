/*
 * Handles ser elements. A start tag resets SeriesContext and pushes the ser entity so it becomes
 * the innermost open element. Every ser entity, start or end, is then passed with
 * SeriesDispatchConfiguration to the active dispatch service.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.Charts
{
	internal class SeriesDispatchRoute : IRoute<Entity>
    {
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly SeriesDispatchConfiguration _dispatchConfiguration;
        private readonly SeriesContext _seriesContext;

		public SeriesDispatchRoute(ActiveDispatchRoutesService activeDispatchRoutesService, SeriesDispatchConfiguration dispatchConfiguration, SeriesContext seriesContext)
		{
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
            _seriesContext = seriesContext;
        }

		public bool CanHandle(Entity entity)
		{
			if (!entity.LocalNameIs("ser"))
			{
				return false;
			}

			return true;
		}

	    public void Handle(Entity entity)
	    {
		    // Clear before Handle gives a fresh stack holding only ser, so ParentEntity returns
		    // ser and a following tx or cat passes LegendTextContainerDispatchRoute's parent
		    // check. Nothing left open from an earlier series survives the reset.
		    if (entity.IsStartTag())
		    {
			    _seriesContext.Clear();
			    _seriesContext.Handle(entity);
		    }

			_activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
	    }
	}
}
