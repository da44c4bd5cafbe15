using System;

namespace Garletor.Versioning
{
	/// <summary>
	/// The installed product: its name, version, installation folder and where its plug-in
	/// packages go.
	/// </summary>
	public class StudioVersion
	{
		public StudioVersion(string baseProductName, Version executableVersion, string installPath, string pluginPackagePath)
		{
			BaseProductName = baseProductName;
			ExecutableVersion = executableVersion;
			InstallPath = installPath;
			PluginPackagePath = pluginPackagePath;
		}

		/// <summary>
		/// Gets the product name that plug-in packages and the app store name, such as "MideLix".
		/// </summary>
		public string BaseProductName { get; private set; }

		/// <summary>
		/// Gets the product's version.
		/// </summary>
		public Version ExecutableVersion { get; private set; }

		/// <summary>
		/// Gets the folder the program is installed in.
		/// </summary>
		public string InstallPath { get; private set; }

		/// <summary>
		/// Gets the folder of plug-in packages, relative to an application-data folder (the roaming,
		/// local or all-users one).
		/// </summary>
		public string PluginPackagePath { get; private set; }
	}
}
