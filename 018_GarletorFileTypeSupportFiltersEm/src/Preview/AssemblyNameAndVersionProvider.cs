/*
 * Builds the executing assembly's simple name and file version, separated by a space, on the first
 * call and keeps the string in a static field for every later call.
 */
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Email.Preview
{
	internal static class AssemblyNameAndVersionProvider
	{
		private static string _nameAndVersion;

		public static string GetAsString()
		{
			if (_nameAndVersion == null)
			{
				var assembly = Assembly.GetExecutingAssembly();
				string name = assembly.GetName().Name;

				var versionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(assembly.Location);

				_nameAndVersion = $@"{name} {versionInfo.FileVersion}";
			}

			return _nameAndVersion;

		}
	}
}
