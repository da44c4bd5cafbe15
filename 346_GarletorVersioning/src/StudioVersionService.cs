using System;
using System.IO;

namespace Garletor.Versioning
{
	/// <summary>
	/// Describes the running product: its version from <see cref="Versions"/>, and as installation
	/// folder the one that holds this assembly, since all the program's assemblies sit side by side.
	/// </summary>
	public class StudioVersionService : IStudioVersionService
	{
		public StudioVersion GetStudioVersion()
		{
			var installPath = Path.GetDirectoryName(typeof(StudioVersionService).Assembly.Location);
			var pluginPackagePath = Path.Combine(VersionedPaths.CompanyName, VersionedPaths.ProductName, VersionedPaths.VersionFolder, "Plugins", "Packages");
			return new StudioVersion(Versions.AssemblyName, new Version(Versions.GetBuildVersion()), installPath, pluginPackagePath);
		}
	}
}
