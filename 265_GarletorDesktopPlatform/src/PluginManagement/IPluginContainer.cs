using System.Collections.Generic;
using MideLix.API;

namespace Garletor.Desktop.Platform.PluginManagement
{
	/// <summary>
	/// Interface for the Plugin container implementation.
	/// </summary>
	public interface IPluginContainer : IContainer
	{
		/// <summary>
		/// Returns every registered implementation, empty when none is registered.
		/// </summary>
		IEnumerable<TService> GetAllInstancesFor<TService>() where TService : class;

		object GetInstance(System.Type type);

		/// <summary>
		/// Checks registrations up front so configuration errors surface before resolution.
		/// </summary>
		void Verify();

		void Dispose();
	}
}
