/*
 * Supplies the assembly name and build version for a full application by passing both straight
 * through to the shared versioning helpers.
 */
using Garletor.Desktop.Telemetry.Interfaces;
using Garletor.Versioning;
using System.Diagnostics.CodeAnalysis;

namespace Garletor.Desktop.Telemetry
{
	[ExcludeFromCodeCoverage]
	public class AssemblyInfoProvider : IAssemblyInfoProvider
	{
		public string AssemblyName => Versions.AssemblyName;

		public string AssemblyVersion => Versions.GetBuildVersion();
	}
}
