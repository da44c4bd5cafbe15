/*
 * Supplies the routes used inside a text run of a modern comment: the run dispatch route itself
 * and ModernCommentTextRoute, which picks up text from t elements. Both are resolved on the first
 * Routes call and cached afterwards, so every later call returns the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ModernCommentTextRunDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public ModernCommentTextRunDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Lazy resolution lets this object be built before ModernCommentTextRunDispatchRoute,
			// which requires it in its constructor.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<ModernCommentTextRunDispatchRoute>(),
					_container.Resolve<ModernCommentTextRoute>(),
				};
			}

			return _handlers;
		}
	}
}
