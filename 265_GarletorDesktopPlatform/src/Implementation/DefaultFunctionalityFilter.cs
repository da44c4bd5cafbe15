using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.XPath;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.Platform.Implementation
{
    /// <summary>
    /// Without a filter file beside the entry executable every plug-in and extension loads and
    /// actions keep their own availability.
    /// </summary>
    class DefaultFunctionalityFilter : IFunctionalityFilter, IPluginFilter
    {
        private class PluginLoadInfo
        {
            public bool Load { get; set; }
            public bool LoadExtensionsByDefault { get; set; }
        }

        private bool _filterLoaded;
        private bool _loadPluginsByDefault = true;
        private Dictionary<string, PluginLoadInfo> _plugins;
        private Dictionary<string, bool> _extensions;
        private HashSet<string> _disabledActions = new HashSet<string>();

        public DefaultFunctionalityFilter()
        {
            Assembly asm = Assembly.GetEntryAssembly();
            // GetEntryAssembly is null when the process was started from unmanaged code; then no
            // filter applies.
            if (asm != null)
            {
                string name = Path.GetFileNameWithoutExtension(asm.Location);
                string dirName = Path.GetDirectoryName(asm.Location);
                // For C:\App\Tool.exe this is C:\App\Tool.FunctionalityFilter.xml.
                string fullPath = Path.Combine(dirName, name + ".FunctionalityFilter.xml");
                if (File.Exists(fullPath))
                {
                    Load(fullPath);
                    // Set only after Load returns, so the lookups never read the dictionaries
                    // before they exist.
                    _filterLoaded = true;
                }
            }
        }

        private void Load(string filterDefinitionFilePath)
        {
            XDocument doc = XDocument.Load(filterDefinitionFilePath);
            _plugins = new Dictionary<string, PluginLoadInfo>(StringComparer.InvariantCultureIgnoreCase);
            _extensions = new Dictionary<string, bool>(StringComparer.InvariantCultureIgnoreCase);

            // The file needs /FunctionalityFilter/Plugins; each Plugin needs name and load, and
            // each Extension needs id and load. bool.Parse accepts only true or false, in any
            // case.
            var pluginsElement = doc.XPathSelectElement("/FunctionalityFilter/Plugins");
            var lpbda = pluginsElement.Attribute("loadPluginsByDefault");
            _loadPluginsByDefault = lpbda == null || bool.Parse(lpbda.Value);

            foreach (var pluginEl in pluginsElement.XPathSelectElements("Plugin"))
            {
                string name = pluginEl.Attribute("name").Value;
                bool loadPlugin = bool.Parse(pluginEl.Attribute("load").Value);
                var leda = pluginEl.Attribute("loadExtensionsByDefault");
                bool loadExtensionsByDefault = leda == null ||
                                               bool.Parse(pluginEl.Attribute("loadExtensionsByDefault").Value);

                // Plug-in names compare ignoring case; a repeated name replaces the earlier entry.
                _plugins[name] = new PluginLoadInfo()
                {
                    Load = loadPlugin,
                    LoadExtensionsByDefault = loadExtensionsByDefault,
                };
                // Extension entries under a plug-in that is not loaded are not read.
                if (loadPlugin)
                {
                    foreach (var extensionEl in pluginEl.XPathSelectElements("Extension"))
                    {
                        string id = extensionEl.Attribute("id").Value;
                        bool load = bool.Parse(extensionEl.Attribute("load").Value);
                        // Extension ids share one table across plug-ins, so a repeated id takes
                        // the last value.
                        _extensions[id] = load;
                    }
                }
            }

            foreach (var actionEl in doc.XPathSelectElements("/FunctionalityFilter/DisabledActions/Action"))
            {
                // Action ids compare case-sensitively, unlike plug-in names.
                _disabledActions.Add(actionEl.Value);
            }
        }

        public bool ShouldLoadPlugin(string pluginName)
        {
            if (!_filterLoaded)
            {
                return true;
            }

            PluginLoadInfo pluginLoadInfo;
            if (_plugins.TryGetValue(pluginName, out pluginLoadInfo))
            {
                return pluginLoadInfo.Load;
            }

            return _loadPluginsByDefault;
        }

        public bool ShouldLoadExtension(IPlugin plugin, string extensionId)
        {
            if (!_filterLoaded)
            {
                return true;
            }

            bool load;
            // Precedence: explicit extension entry, then its plug-in's loadExtensionsByDefault,
            // then the global loadPluginsByDefault.
            if (_extensions.TryGetValue(extensionId, out load))
            {
                return load;
            }

            PluginLoadInfo pluginLoadInfo;
            if (_plugins.TryGetValue(plugin.Descriptor.Name, out pluginLoadInfo))
            {
                return pluginLoadInfo.LoadExtensionsByDefault;
            }

            return _loadPluginsByDefault;
        }

        public bool IsActionAvailable(IAction action)
        {
            if (!_filterLoaded)
            {
                return true;
            }

            // A disabled entry overrides the action's own Available.
            if (_disabledActions.Contains(action.Id))
            {
                return false;
            }

            return action.Available;
        }
    }
}
