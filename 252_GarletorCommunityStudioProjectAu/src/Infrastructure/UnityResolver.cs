using System;
using System.Collections.Generic;
using System.Web.Http.Dependencies;
using Unity;
using Unity.Exceptions;

namespace Garletor.Community.Studio.Project.Automation.Service.Infrastructure
{
	/// <summary>
	/// Web API's dependency resolver over a Unity container: controllers and the services they take come from the
	/// container; what it can't build Web API makes itself. Each request gets a child container.
	/// </summary>
	public class UnityResolver : IDependencyResolver
	{
		private readonly IUnityContainer _container;

		public UnityResolver(IUnityContainer container)
		{
			_container = container ?? throw new ArgumentNullException(nameof(container));
		}

		public object GetService(Type serviceType)
		{
			try
			{
				return _container.Resolve(serviceType);
			}
			catch (ResolutionFailedException)
			{
				return null;
			}
		}

		public IEnumerable<object> GetServices(Type serviceType)
		{
			try
			{
				return _container.ResolveAll(serviceType);
			}
			catch (ResolutionFailedException)
			{
				return new List<object>();
			}
		}

		public IDependencyScope BeginScope()
		{
			return new UnityResolver(_container.CreateChildContainer());
		}

		public void Dispose()
		{
			_container.Dispose();
		}
	}
}
