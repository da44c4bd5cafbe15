/*
 * Takes a title's tx entity, marks it handled in DispatchContext, and passes its type with
 * StoreTitleTextDispatchConfiguration to ActiveDispatchRoutesService.Process. That configuration
 * lists this route again, so a tx nested inside the tx returns here.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class StoreTitleTextDispatchRoute : IRoute<Entity>
	{
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly StoreTitleTextDispatchConfiguration _dispatchConfiguration;

        public StoreTitleTextDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			StoreTitleTextDispatchConfiguration dispatchConfiguration)
		{
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

		/// <summary>
		/// Matches on the tx local name alone. StoreTitleTextRoute checks the same name within
		/// TitleDispatchConfiguration.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("tx");

        public void Handle(Entity entity)
        {
            // The handled flag is set before Process starts work with the title text routes.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
	}
}
