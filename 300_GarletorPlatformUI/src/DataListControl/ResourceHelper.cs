using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Garletor.Platform.UI.DataListControl
{
    /// <summary>
    /// Reads strings from an assembly's string resources (its "StringResources" table) in the user
    /// interface language.
    /// </summary>
    public static class ResourceHelper
    {
        public static string GetString(Assembly assembly, string key)
        {
            var resourceManager = new ResourceManager(assembly.GetName().Name + ".StringResources", assembly);
            return resourceManager.GetString(key, CultureInfo.CurrentUICulture);
        }
    }
}
