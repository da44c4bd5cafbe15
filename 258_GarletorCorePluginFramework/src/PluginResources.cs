using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Resources;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// The resources of one plug-in, looked up like a resource manager does: the current UI
    /// culture first, then its parent cultures, then the neutral resources.
    /// </summary>
    internal class PluginResources
    {
        private readonly IPluginDescriptor _descriptor;
        private readonly Dictionary<string, ResourceSet> _resourceSets = new Dictionary<string, ResourceSet>();

        public PluginResources(IPluginDescriptor descriptor)
        {
            _descriptor = descriptor;
        }

        /// <summary>
        /// Gets the object of a name, or null when no resources of the plug-in hold one.
        /// </summary>
        public object GetObject(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }

            for (CultureInfo culture = CultureInfo.CurrentUICulture; ; culture = culture.Parent)
            {
                ResourceSet resourceSet = GetResourceSet(culture.Name);
                object value = resourceSet == null ? null : resourceSet.GetObject(name);
                if (value != null || culture.Equals(CultureInfo.InvariantCulture))
                {
                    return value;
                }
            }
        }

        /// <summary>
        /// Gets the string of a key, or the key itself when the resources hold none.
        /// </summary>
        public string Resolve(string key)
        {
            return GetObject(key) as string ?? key;
        }

        private ResourceSet GetResourceSet(string cultureName)
        {
            lock (_resourceSets)
            {
                ResourceSet resourceSet;
                if (!_resourceSets.TryGetValue(cultureName, out resourceSet))
                {
                    Stream stream = _descriptor.GetPluginResourcesStream(cultureName);
                    resourceSet = stream == null ? null : new ResourceSet(stream);
                    _resourceSets[cultureName] = resourceSet;
                }
                return resourceSet;
            }
        }
    }
}
