/*
 * Loads plug-ins through a settable registry under a functionality filter and returns a bool.
 */
using Garletor.Core.PluginFramework;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.PluginManagement
{
	public interface IPluginLoaderService
	{
		IPluginRegistry PluginRegistry { get; set; }

		bool LoadPlugins(IFunctionalityFilter functionalityFilter);
	}
}
