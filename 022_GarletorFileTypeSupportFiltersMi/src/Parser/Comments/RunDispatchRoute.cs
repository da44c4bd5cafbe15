/*
 * Claims any entity whose local name is r, marks it handled in the shared dispatch context and
 * makes RunDispatchConfiguration's routes the active set for that entity's type.
 * RunDispatchConfiguration lists this route too, so an r entity met while those routes are active
 * can be matched by it again.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunDispatchRoute : IRoute<Entity>
	{
		#region Fields (3)

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DispatchContext _dispatchContext;
		private readonly RunDispatchConfiguration _runBodyDispatchConfiguration;

		#endregion Fields

		#region Constructors (1)

		public RunDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, RunDispatchConfiguration runBodyDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_runBodyDispatchConfiguration = runBodyDispatchConfiguration;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			// Any other local name, such as rPr, is left to the other routes.
			if (!entity.LocalNameIs("r"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set before the route set changes, so the dispatch context
			// already records this entity when Process runs.
			_dispatchContext.SetEntityHandled();
			// The same cached configuration instance is passed on every call, so its routes are
			// resolved only once.
			_activeDispatchRoutesService.Process(entity.EntityType, _runBodyDispatchConfiguration);
		}

		#endregion Methods
	}
}
