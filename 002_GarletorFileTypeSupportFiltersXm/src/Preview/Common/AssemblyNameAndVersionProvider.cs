/*
 * Builds the executing assembly's name and file version, separated by a space, on the first call
 * and caches the string in a static field for later calls.
 */
using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.Common
{
	internal static class AssemblyNameAndVersionProvider
	{
		private static string _nameAndVersion;
		public static string GetAsString()
		{
			if (_nameAndVersion == null)
			{
				var assembly = Assembly.GetExecutingAssembly();
				var name = assembly.GetName().Name;
				var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				_nameAndVersion = name + " " + fileVersionInfo.FileVersion;
			}
			return _nameAndVersion;
		}
	}
}
