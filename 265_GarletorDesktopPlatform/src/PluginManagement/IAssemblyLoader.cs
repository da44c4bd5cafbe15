/*
 * Creates an IPlugin instance from the assembly at the given path.
 */
using MideLix.API;

namespace Garletor.Desktop.Platform.PluginManagement
{
	public interface IAssemblyLoader
	{
		IPlugin InstantiatePlugin(string assemblyPath);
	}
}
