/*
 * Supplies the name and version attached to telemetry when the module registers only its minimal
 * API set. The version is the file version of the assembly that contains this provider's runtime
 * type.
 */
using Garletor.Desktop.Telemetry.Interfaces;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;

namespace Garletor.Desktop.Telemetry
{
	[ExcludeFromCodeCoverage]
	public class ApiStandAloneAssemblyInfoProvider : IAssemblyInfoProvider
	{
		public string AssemblyName => "MideLix Public API";

		public string AssemblyVersion
		{
			get
			{
				string fileVersion = string.Empty;
				// Without an assembly, the version stays the empty string.
				Assembly assembly = Assembly.GetAssembly(GetType());
				if (assembly != null)
				{
					string location = assembly.Location;
					fileVersion = FileVersionInfo.GetVersionInfo(location).FileVersion;
				}
				return fileVersion;
			}
		}
	}
}
