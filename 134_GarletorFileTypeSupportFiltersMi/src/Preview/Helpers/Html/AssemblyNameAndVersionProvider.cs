/*
 * Builds and caches the executing assembly's name, followed by a space and its file version.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Preview.Helpers.Html
{
	using System.Diagnostics;
	using System.Reflection;

	internal static class AssemblyNameAndVersionProvider
	{
		private static string _nameAndVersion;

		public static string GetAsString()
		{
			// The string is built on the first call and reused on later calls.
			if (_nameAndVersion == null)
			{
				Assembly assembly = Assembly.GetExecutingAssembly();
				string name = assembly.GetName().Name;
				FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
				_nameAndVersion = name + " " + versionInfo.FileVersion;
			}

			return _nameAndVersion;
		}
	}
}
