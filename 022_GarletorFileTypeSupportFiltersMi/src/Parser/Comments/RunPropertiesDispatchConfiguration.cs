/*
 * Builds and caches the routes active inside an rPr element: the rPr dispatch route itself plus
 * one route each for b, i, strike, u, sz, rFont, color, vertAlign and family. Each is resolved
 * from the shared container on the first Routes call, and RunPropertiesDispatchRoute hands this
 * configuration to the active-routes service.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunPropertiesDispatchConfiguration : IDispatchRoutesConfiguration
	{
		#region Fields (2)

		private readonly Container _container;
		/// <summary>
		/// Stays null until Routes first runs; afterwards it holds the list every later call
		/// returns.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		#endregion Fields

		#region Constructors (1)

		public RunPropertiesDispatchConfiguration(Container container)
		{
			_container = container;
		}

		#endregion Constructors

		#region Methods (1)

		// Public Methods (1)

		public List<IRoute<Entity>> Routes()
		{
			// A new formatting route has to be resolved here to take part; a child element whose
			// local name none of these routes matches is not handled by this list. Resolution
			// happens once per configuration instance, so the same route objects serve every later
			// call.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			                                 {
			                                 	_container.Resolve<RunPropertiesDispatchRoute>(),
			                                 	_container.Resolve<RunPropertiesBoldRoute>(),
			                                 	_container.Resolve<RunPropertiesItalicRoute>(),
			                                 	_container.Resolve<RunPropertiesStrikeRoute>(),
			                                 	_container.Resolve<RunPropertiesUnderlineRoute>(),
			                                 	_container.Resolve<RunPropertiesSizeRoute>(),
			                                 	_container.Resolve<RunPropertiesFontRoute>(),
			                                 	_container.Resolve<RunPropertiesColorRoute>(),
			                                 	_container.Resolve<RunPropertiesVertAlignRoute>(),
			                                 	_container.Resolve<RunPropertiesFamilyRoute>()
			                                 });
		}

		#endregion Methods
	}
}
