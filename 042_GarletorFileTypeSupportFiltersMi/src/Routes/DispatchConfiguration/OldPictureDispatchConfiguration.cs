/*
 * Lazily builds and caches the eleven routes for legacy picture content. It combines picture,
 * group, shape, shape-representation, shape dispatch and text-box-content dispatch routes. Unlike
 * the group configuration, it passes no element-name array, so every route is resolved by type
 * alone.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Routes.DispatchConfiguration
{
	internal class OldPictureDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _routes; 

		public OldPictureDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// The first call fills the field. Later calls return that same list, so the container
			// resolves these types only once per instance.
			if (_routes == null)
			{
				_routes = new List<IRoute<Entity>>
				{
					_container.Resolve<Parser.SetEntityHandledRoute>(),
					_container.Resolve<Parser.OldPictureRoute>(),
					_container.Resolve<Parser.OldGroupDispatchRoute>(),
					_container.Resolve<Parser.OldGroupRoute>(), 
					_container.Resolve<Parser.OldShapeDispatchRoute>(),
					_container.Resolve<Parser.OldShapeRoute>(),
					_container.Resolve<Parser.OldShapeRepresentationsDispatchRoute>(),
					_container.Resolve<Parser.OldShapeRepresentationsRoute>(),
					_container.Resolve<Parser.ShapeDispatchRoute>(), 
					_container.Resolve<Parser.TextBoxContentDispatchRoute>(), 
					_container.Resolve<Parser.OldPictureDispatchRoute>()					
				};
			}
			return _routes;
		}
	}
}
