/*
 * Holds one plug-in that the registry builds from a manifest: its id, version, enabled state,
 * resources and the extensions the registry attaches to it while loading. The display name is
 * looked up in the plug-in's own resources. Whether the plug-in may be enabled or disabled is
 * decided by the registry's state handler, and a change of state is stored through the registry's
 * cache.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// A plug-in read from its manifest.
    /// </summary>
    internal class Plugin : IPlugin
    {
        private readonly PluginRegistry _registry;
        private readonly List<IExtension> _extensions = new List<IExtension>();

        public Plugin(PluginRegistry registry, IPluginDescriptor descriptor, PluginId id, string nameKey, Version version, bool enabled)
        {
            _registry = registry;
            Descriptor = descriptor;
            Id = id;
            Version = version;
            Enabled = enabled;
            // Resources has to exist before Name is set, because the name key is resolved through
            // it; a key with no resource string becomes the name itself.
            Resources = new PluginResources(descriptor);
            Name = Resources.Resolve(nameKey);
        }

        public PluginId Id { get; private set; }

        public string Name { get; private set; }

        public Version Version { get; private set; }

        public IPluginDescriptor Descriptor { get; private set; }

        public IList<IExtension> Extensions
        {
            // Each read wraps the live list, so extensions added later through AddExtension show
            // up in a view taken earlier.
            get { return new ReadOnlyCollection<IExtension>(_extensions); }
        }

        public bool Enabled { get; private set; }

        public bool CanEnable
        {
            // With no state handler, any plug-in may be enabled; CanDisable below follows the same
            // rule.
            get { return _registry.StateHandler == null || _registry.StateHandler.CanEnable(this); }
        }

        public bool CanDisable
        {
            get { return _registry.StateHandler == null || _registry.StateHandler.CanDisable(this); }
        }

        internal PluginResources Resources { get; private set; }

        internal void AddExtension(IExtension extension)
        {
            _extensions.Add(extension);
        }

        /// <summary>
        /// The extension points stay as they were built, so a change is recorded in the plug-in
        /// cache and takes effect at the next start.
        /// </summary>
        public bool SetEnabled(bool enabled)
        {
            // A request that matches the current state returns true; a real change returns false,
            // e.g. SetEnabled(false) on an enabled plug-in.
            if (enabled == Enabled)
            {
                return true;
            }

            if (_registry.PluginCache != null)
            {
                _registry.PluginCache.SetPluginEnabled(Id, enabled);
            }
            Enabled = enabled;
            return false;
        }

        public T GetPluginResource<T>(string name)
        {
            object value = Resources.GetObject(name);
            // A missing resource or one of another type gives default(T), such as null or 0.
            return value is T ? (T)value : default(T);
        }

        public override string ToString()
        {
            return Id.ToString();
        }
    }
}
