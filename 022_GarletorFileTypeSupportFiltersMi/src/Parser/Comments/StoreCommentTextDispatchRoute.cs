/*
 * Matches a text element, marks it handled in the dispatch context and asks the active-routes
 * service to process that entity's type with StoreCommentTextDispatchConfiguration, so the
 * element's children go to the comment-text routes.
 */
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class StoreCommentTextDispatchRoute : IRoute<Entity>
	{
		#region Fields (3)

		private readonly ActiveDispatchRoutesService _activeDispatchRoutesService;
		private readonly DispatchContext _dispatchContext;
		private readonly StoreCommentTextDispatchConfiguration _storeCommentTextDispatchConfiguration;

		#endregion Fields

		#region Constructors (1)

		public StoreCommentTextDispatchRoute(DispatchContext dispatchContext, ActiveDispatchRoutesService activeDispatchRoutesService, StoreCommentTextDispatchConfiguration storeCommentTextDispatchConfiguration)
		{
			_dispatchContext = dispatchContext;
			_activeDispatchRoutesService = activeDispatchRoutesService;
			_storeCommentTextDispatchConfiguration = storeCommentTextDispatchConfiguration;
		}

		#endregion Constructors

		#region Methods (2)

		// Public Methods (2)

		public bool CanHandle(Entity entity)
		{
			// Only the local name text is accepted; other names return false and are left to other
			// routes.
			if (!entity.LocalNameIs("text"))
			{
				return false;
			}
			return true;
		}

		public void Handle(Entity entity)
		{
			// The handled flag is set first, then the route set switches; the same cached
			// configuration instance is passed on every call, so its routes are resolved only
			// once.
			_dispatchContext.SetEntityHandled();
			_activeDispatchRoutesService.Process(entity.EntityType, _storeCommentTextDispatchConfiguration);
		}

		#endregion Methods
	}
}
