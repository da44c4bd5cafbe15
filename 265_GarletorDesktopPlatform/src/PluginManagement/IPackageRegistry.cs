using System.Collections.Generic;
using MideLix.API;
using MideLix.Packaging;

namespace Garletor.Desktop.Platform.PluginManagement
{
	/// <summary>
	/// Tracks platform packages: reading, install state, compatibility, enabling and loading.
	/// </summary>
	public interface IPackageRegistry
	{
		/// <summary>
		/// Reads the packages using the supplied packer.
		/// </summary>
		/// <param name="packer">The packer.</param>
		IEnumerable<IPackageManifest> ReadPackages(IDrarovexPacker packer);

		/// <summary>
		/// Determines whether the package is installed in the platform.
		/// </summary>
		/// <param name="packageManifest">
		/// The package manifest information.
		/// </param>
		/// <returns>
		///   <c>true</c> if the package is installed; otherwise, <c>false</c>.
		/// </returns>
		bool IsPackageInstalled(IPackageManifest packageManifest);

		/// <summary>
		/// Compatibility and enabled state are checked separately from install state.
		/// </summary>
		bool IsPackageCompatible(IPackageManifest packageManifest);
		bool IsPackageEnabled(IPackageManifest packageManifest);

		/// <summary>
		/// Errors and questions during installation go through loaderOutput. The return value tells
		/// whether the package was installed.
		/// </summary>
		bool InstallPackage(IPackageManifest packageManifest, IDrarovexPacker packer, IPluginLoaderOutput loaderOutput);

		/// <summary>
		/// Enables the specified package manifest.
		/// </summary>
		/// <param name="packageManifest">
		/// The package manifest information.
		/// </param>
		void Enable(IPackageManifest packageManifest);
		/// <summary>
		/// Disables the specified package manifest.
		/// </summary>
		/// <param name="packageManifest">
		/// The package manifest information.
		/// </param>
		void Disable(IPackageManifest packageManifest);

		/// <summary>
		/// Loads the plugin from a given platform package.
		/// </summary>
		/// <param name="packageManifest">
		/// The manifest information.
		/// </param>
		/// <param name="assemblyLoader">
		/// Loader used to load the assemblies found inside the package.
		/// </param>
		IPlugin Load(IPackageManifest packageManifest, IAssemblyLoader assemblyLoader);
	}
}
