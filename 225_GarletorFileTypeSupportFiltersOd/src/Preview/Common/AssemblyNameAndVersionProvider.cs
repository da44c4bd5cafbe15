/*
 * Builds the executing assembly's simple name and file version, joined by a space, and caches the
 * string after the first call.
 */
using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Odf.Preview.Common
{
	internal static class AssemblyNameAndVersionProvider
	{
		private static string _nameAndVersion;

		public static string GetAsString()
		{
			// There is no lock here, so concurrent first calls may each build the string; they all
			// produce the same value.
			if (_nameAndVersion == null)
			{
				var assembly = Assembly.GetExecutingAssembly();
				var assemblyName = assembly.GetName().Name;
				var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				_nameAndVersion = assemblyName + " " + fileVersionInfo.FileVersion;
			}
			return _nameAndVersion;
		}
	}
}
