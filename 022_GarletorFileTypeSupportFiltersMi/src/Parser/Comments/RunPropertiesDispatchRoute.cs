/*
 * Matches an rPr element, marks it handled and makes RunPropertiesDispatchConfiguration's routes
 * the active set for that entity's type, so the element's formatting children reach their specific
 * routes. This route sits in RunDispatchConfiguration, which is how an rPr inside a run is picked
 * up.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesDispatchRoute : IRoute<Entity>
	{
		#region Fields (3)

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DispatchContext _dispatchContext;
		private readonly RunPropertiesDispatchConfiguration _runPropertiesDispatchConfiguration;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, RunPropertiesDispatchConfiguration runPropertiesDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_runPropertiesDispatchConfiguration = runPropertiesDispatchConfiguration;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			// Only the local name rPr is accepted; every other name returns false.
			if (!entity.LocalNameIs("rPr"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag comes first, so the dispatch context already records this entity
			// before the active route set changes.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _runPropertiesDispatchConfiguration);
		}

		#endregion Methods
	}
}
