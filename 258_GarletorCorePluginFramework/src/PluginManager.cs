using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Creates plug-in registries and holds the default one, which code without dependency
    /// injection uses.
    /// </summary>
    public static class PluginManager
    {
        private static readonly object SyncRoot = new object();
        private static IPluginRegistry _defaultPluginRegistry;
        private static ISynchronizeInvoke _synchronizingObject;

        /// <summary>
        /// Raised for each plug-in manifest or extension that fails to load.
        /// </summary>
        public static event EventHandler<PluginLoadExceptionEventArgs> PluginLoadException;

        /// <summary>
        /// Gets or sets the default plug-in registry. Until one is set, the first read builds a
        /// registry of the plug-ins in the application's Plugins folder.
        /// </summary>
        public static IPluginRegistry DefaultPluginRegistry
        {
            get
            {
                lock (SyncRoot)
                {
                    if (_defaultPluginRegistry == null)
                    {
                        _defaultPluginRegistry = CreatePluginRegistry(new DefaultPluginLocator());
                    }
                    return _defaultPluginRegistry;
                }
            }
            set
            {
                lock (SyncRoot)
                {
                    _defaultPluginRegistry = value;
                }
            }
        }

        /// <summary>
        /// Creates a registry of the plug-ins a locator finds, with the default type loader.
        /// </summary>
        public static IPluginRegistry CreatePluginRegistry(IPluginLocator pluginLocator)
        {
            return CreatePluginRegistry(pluginLocator, null, null, new DefaultPluginTypeLoader(), null, null);
        }

        /// <summary>
        /// Creates a registry of the plug-ins a locator finds.
        /// </summary>
        /// <param name="pluginLocator">Finds the plug-ins; a validating locator gives its validated ones.</param>
        /// <param name="pluginStateHandler">Decides whether plug-ins may be enabled or disabled; may be null.</param>
        /// <param name="synchronizingObject">Raises <see cref="PluginLoadException"/> on its thread; may be null.</param>
        /// <param name="pluginTypeLoader">Loads the types the manifests name.</param>
        /// <param name="pluginCache">Remembers which plug-ins are disabled; may be null.</param>
        /// <param name="pluginFilter">Decides which plug-ins and extensions load; may be null.</param>
        public static IPluginRegistry CreatePluginRegistry(IPluginLocator pluginLocator, IPluginStateHandler pluginStateHandler,
            ISynchronizeInvoke synchronizingObject, IPluginTypeLoader pluginTypeLoader, IPluginCache pluginCache, IPluginFilter pluginFilter)
        {
            return CreatePluginRegistry(pluginLocator, pluginStateHandler, synchronizingObject, pluginTypeLoader, pluginCache, pluginFilter, false, null);
        }

        /// <summary>
        /// Creates a registry of the plug-ins a locator finds.
        /// </summary>
        /// <param name="ignoreCache">True to treat every plug-in as enabled, whatever the cache says.</param>
        /// <param name="objectResolver">Creates the extension instances; may be null.</param>
        public static IPluginRegistry CreatePluginRegistry(IPluginLocator pluginLocator, IPluginStateHandler pluginStateHandler,
            ISynchronizeInvoke synchronizingObject, IPluginTypeLoader pluginTypeLoader, IPluginCache pluginCache, IPluginFilter pluginFilter,
            bool ignoreCache, IObjectResolver objectResolver)
        {
            if (pluginLocator == null)
            {
                throw new ArgumentNullException("pluginLocator");
            }

            lock (SyncRoot)
            {
                _synchronizingObject = synchronizingObject;
                try
                {
                    return new PluginRegistry(pluginLocator, pluginStateHandler, pluginTypeLoader, pluginCache, pluginFilter, ignoreCache, objectResolver);
                }
                finally
                {
                    _synchronizingObject = null;
                }
            }
        }

        /// <summary>
        /// Creates the plug-in cache kept in the user's local application data.
        /// </summary>
        public static IPluginCache CreateDefaultPluginCache()
        {
            return new XmlPluginCache(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Garletor", "plugincache.xml"));
        }

        internal static void OnPluginLoadException(IPluginDescriptor descriptor, Exception exception)
        {
            Trace.TraceError("Plug-in '{0}' failed to load: {1}", descriptor.Name, exception);

            EventHandler<PluginLoadExceptionEventArgs> handler = PluginLoadException;
            if (handler == null)
            {
                return;
            }

            var args = new PluginLoadExceptionEventArgs(descriptor, exception);
            if (_synchronizingObject != null && _synchronizingObject.InvokeRequired)
            {
                _synchronizingObject.Invoke(handler, new object[] { null, args });
            }
            else
            {
                handler(null, args);
            }
        }
    }
}
