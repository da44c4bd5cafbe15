/*
 * Holds two configurations for person parsing. The first is a lazily cached route list containing
 * only PersonRoute, used once a personList entity is reached. The second is a dispatcher setup
 * that registers the top-level routes for a persons file.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupReader;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes.DispatchConfiguration;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Persons
{
	internal class PersonsDispatchConfiguration : IDispatchRoutesConfiguration
	{
		private readonly Container _container;
		private List<IRoute<Entity>> _handlers;

		public PersonsDispatchConfiguration(Container container)
		{
			_container = container;
		}

		public List<IRoute<Entity>> Routes()
		{
			// Built on the first call and reused afterwards.
			return _handlers = _handlers ?? new List<IRoute<Entity>>
			{
				_container.Resolve<PersonRoute>()
			};
		}
	}

	internal class PersonsDispatcherConfiguration : IDispatcherConfiguration
	{
		private readonly Container _container;

		public PersonsDispatcherConfiguration(Container container)
		{
			_container = container;
		}

		public void Configure(IDispatcher dispatcher)
		{
			// Routes are registered in this order: scope context first, then the personList route,
			// then the general DispatchRoute.
			dispatcher.RegisterRoute(_container.Resolve<ScopeContextRoute>());
			dispatcher.RegisterRoute(_container.Resolve<PersonsDispatchRoute>());
			dispatcher.RegisterRoute(_container.Resolve<DispatchRoute>());
		}
	}
}
