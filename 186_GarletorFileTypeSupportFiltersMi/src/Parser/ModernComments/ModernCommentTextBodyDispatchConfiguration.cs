/*
 * Supplies the routes used inside a modern comment's text body: the text-body dispatch route
 * itself and a paragraph dispatch route. Both are resolved from the container on the first Routes
 * call and then cached, so each later call returns the same list.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.PowerPoint.Parser.ModernComments
{
	internal class ModernCommentTextBodyDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;

		private List<IRoute<Entity>> _handlers;

		public ModernCommentTextBodyDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Deferring the resolve keeps construction of this object from needing
			// ModernCommentTextBodyDispatchRoute, which takes this configuration in its
			// constructor.
			if (_handlers == null)
			{
				_handlers = new List<IRoute<Entity>>
				{
					_container.Resolve<ModernCommentTextBodyDispatchRoute>(),
					_container.Resolve<ModernCommentParagraphDispatchRoute>()
				};
			}

			return _handlers;
		}
	}
}
