using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.PluginManagement
{
	/// <summary>
	/// Entry point for plugin discovery at startup.
	/// </summary>
	public interface IPluginLoaderService
	{
		/// <summary>
		/// Discovers what plugins are installed and registers them.
		/// </summary>
		IPluginRegistry LoadPlugins();
	}
}
