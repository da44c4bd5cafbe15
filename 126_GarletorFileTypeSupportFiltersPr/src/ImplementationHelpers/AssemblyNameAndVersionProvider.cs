/*
 * Builds and caches the executing assembly's name and file version, joined by a space; the
 * presentation tweaker puts this in its generator meta tag.
 */
using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.PreviewCommon.ImplementationHelpers
{

    internal static class AssemblyNameAndVersionProvider
    {
        private static string _nameAndVersion;

        public static string GetAsString()
        {
            // Computed on the first call only; later calls return the cached string.
            if (_nameAndVersion == null)
            {
                var assembly = Assembly.GetExecutingAssembly();
                var name = assembly.GetName().Name;
                var info = FileVersionInfo.GetVersionInfo(assembly.Location);
                _nameAndVersion = name + " " + info.FileVersion;
            }
            return _nameAndVersion;
        }
    }
}
