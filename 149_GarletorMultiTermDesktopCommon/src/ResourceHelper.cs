using System;
using System.Reflection;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Common
{
    /// <summary>
    /// Reads strings from an assembly's string resources (its "StringResources" table) in the user
    /// interface language, through the platform's resource service.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// A string of the calling assembly's resources.
        /// </summary>
        public static string GetString(string key)
        {
            return GetString(Assembly.GetCallingAssembly(), key);
        }

        public static string GetString(Type type, string key)
        {
            return GetString(type.Assembly, key);
        }

        public static string GetString(Assembly assembly, string key)
        {
            return GlobalServices.ResourceService.GetString(assembly, key);
        }
    }
}
