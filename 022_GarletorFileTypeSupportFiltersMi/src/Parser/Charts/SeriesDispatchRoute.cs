/*
 * Takes each ser element, marks it handled in DispatchContext, and passes its entity type with
 * SeriesDispatchConfiguration to ActiveDispatchRoutesService.Process. This is the level from which
 * the data label and series text routes are reached.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class SeriesDispatchRoute : IRoute<Entity>
	{
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly SeriesDispatchConfiguration _dispatchConfiguration;

        public SeriesDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			SeriesDispatchConfiguration dispatchConfiguration)
		{
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

		/// <summary>
		/// Matches on local name alone. SeriesDispatchConfiguration lists this route, so a ser met
		/// while that list is in use matches here again.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("ser");

        public void Handle(Entity entity)
        {
            // The handled flag is set before Process begins working with the series routes.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
	}
}
