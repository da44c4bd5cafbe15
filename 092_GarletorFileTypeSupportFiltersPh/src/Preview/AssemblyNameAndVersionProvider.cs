using System.Diagnostics;
using System.Reflection;

namespace Garletor.FileTypeSupport.Filters.Photoshop.Preview
{
    /// <summary>
    /// The filter's assembly name and file version, for the generator tag of its preview pages.
    /// </summary>
    internal static class AssemblyNameAndVersionProvider
    {
        private static string _nameAndVersion;

        public static string GetAsString()
        {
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
