/*
 * Builds the string "assembly name, space, file version" once and caches it in a static field for
 * later calls.
 */
using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Xml.Preview.LanguageCloud
{
    internal static class AssemblyNameAndVersionProvider
    {
        private static string _nameAndVersion = null;

        public static string GetAsString()
        {
            // No lock guards this check, so concurrent first calls may each compute the string,
            // though all yield the same text.
            if (_nameAndVersion == null)
            {
                var assembly = Assembly.GetExecutingAssembly();
                var name = assembly.GetName().Name;
                var versionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                _nameAndVersion = name + " " + versionInfo.FileVersion;
            }

            return _nameAndVersion;
        }
    }
}
