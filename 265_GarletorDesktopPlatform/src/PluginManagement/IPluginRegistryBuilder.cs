using Garletor.Core.PluginFramework;
using MideLix.Packaging;

namespace Garletor.Desktop.Platform.PluginManagement
{
	/// <summary>
	/// Builds the plugin registry from locators.
	/// </summary>
	public interface IPluginRegistryBuilder
	{
		/// <summary>
		/// Combines the third party locator with the one for installPath.
		/// </summary>
		IValidatingPluginLocator BuildLocatorComposite(IValidatingPluginLocator thirdPartyPluginLocator, string installPath);

		/// <summary>
		/// Builds the third party locator and populates it using the current application configuration files.
		/// </summary>
		/// <returns>The third party <see cref="IValidatingPluginLocator"/> or null if the configuration could not be retrieved.</returns>
		IValidatingPluginLocator BuildThirdPartyLocator(bool loadThirdPartyPlugins, string configPath = null);

		/// <summary>
		/// Builds a <see cref="IPluginRegistry"/> from the supplied <see cref="IValidatingPluginLocator"/> and functionality filter.
		/// </summary>
		/// <param name="validatingPluginLocator">The validating plugin locator.</param>
		/// <param name="functionalityFilter">The functionality filter.</param>
		IPluginRegistry BuildPluginRegistry(IValidatingPluginLocator validatingPluginLocator, IFunctionalityFilter functionalityFilter);

	}
}
