/*
 * Takes each dLbl element into the dispatch mechanism. It marks the entity as handled in
 * DispatchContext, then passes the entity's type and DataLabelTextDispatchConfiguration to
 * ActiveDispatchRoutesService.Process.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Charts
{
	internal class DataLabelDispatchRoute : IRoute<Entity>
	{
        private readonly DispatchContext _dispatchContext;
        private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
        private readonly DataLabelTextDispatchConfiguration _dispatchConfiguration;

        public DataLabelDispatchRoute(DispatchContext dispatchContext,
			ActiveDispatchRoutesService activeDispatchRoutesService,
			DataLabelTextDispatchConfiguration dispatchConfiguration)
		{
            _dispatchContext = dispatchContext;
            _activeDispatchRoutesService = activeDispatchRoutesService;
            _dispatchConfiguration = dispatchConfiguration;
        }

		/// <summary>
		/// Matches on local name alone. DataLabelTextDispatchConfiguration lists this route too, so
		/// a dLbl met while that list is in use matches here again.
		/// </summary>
		public bool CanHandle(Entity entity) => entity.LocalNameIs("dLbl");

        public void Handle(Entity entity)
        {
            // The handled flag is already set by the time Process starts work with the data label
            // configuration.
            _dispatchContext.SetEntityHandled();

            _activeDispatchRoutesService.Process(entity.EntityType, _dispatchConfiguration);
        }
	}
}
