/*
 * Builds the executing assembly's name, a space and its file version as one string.
 */
using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Visio.Preview.Html
{
    internal static class AssemblyNameAndVersionProvider
    {
        private static string _nameAndVersion;

        public static string GetAsString()
        {
            // Computed on the first call only. Later calls return the cached string.
            if (_nameAndVersion == null)
            {
                var assembly = Assembly.GetExecutingAssembly();
                var name = assembly.GetName().Name;
                var version = FileVersionInfo.GetVersionInfo(assembly.Location);
                _nameAndVersion = name + " " + version.FileVersion;
            }

            return _nameAndVersion;
        }
    }
}
