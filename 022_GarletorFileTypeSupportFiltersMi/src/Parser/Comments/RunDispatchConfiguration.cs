/*
 * Builds the route list used inside a run: the run route itself, a text route and the
 * run-properties route, each resolved from the shared container. RunDispatchRoute hands this
 * configuration to the active-routes service when it meets an r element.
 */
using System.Collections.Generic;

using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
	internal class RunDispatchConfiguration : IDispatchRoutesConfiguration
	{
		#region Fields (2)

		private readonly Container _container;
		/// <summary>
		/// Null until Routes first runs, then holds the list that every later call returns.
		/// </summary>
		private List<IRoute<Entity>> _handlers;

		#endregion Fields

		#region Constructors (1)

		public RunDispatchConfiguration(Container container)
		{
			_container = container;
		}

		#endregion Constructors

		#region Methods (1)

		// Public Methods (1)

		public List<IRoute<Entity>> Routes()
		{
			// The ?? assignment resolves the three routes only on the first call, so the container
			// is asked once per configuration instance and later calls get the same list object.
			return _handlers ?? (_handlers = new List<IRoute<Entity>>
			                                 {
			                                 	_container.Resolve<RunDispatchRoute>(),
			                                 	_container.Resolve<TextRoute>(),
			                                 	_container.Resolve<RunPropertiesDispatchRoute>()
			                                 });
		}

		#endregion Methods
	}
}
