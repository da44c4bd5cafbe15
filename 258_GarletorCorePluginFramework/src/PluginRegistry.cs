/*
 * Does all of its loading in the constructor, one descriptor at a time. Each descriptor's manifest
 * becomes a Plugin, and each extension element is turned into an Extension by CreateExtension. The
 * extensions of enabled plug-ins are then grouped by attribute type. Extension points are built on
 * first request from those groups and cached. The state handler and cache are held here so that
 * Plugin can reach them through the registry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Garletor.Core.PluginFramework.Validation;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Builds the registry from the manifests a locator finds: each manifest becomes a plug-in,
    /// each of its extensions is created from the manifest, checked with the attribute's own
    /// validation and sorted into the extension point of its attribute type. A manifest or an
    /// extension that fails is reported through <see cref="PluginManager.PluginLoadException"/>
    /// and left out; the others load.
    /// </summary>
    internal class PluginRegistry : IPluginRegistry
    {
        private readonly IPluginTypeLoader _typeLoader;
        private readonly IPluginFilter _pluginFilter;
        private readonly IObjectResolver _objectResolver;
        private readonly List<IPlugin> _plugins = new List<IPlugin>();
        /// <summary>
        /// Keyed by the exact runtime type of each extension attribute, not its base types; holds
        /// only extensions of enabled plug-ins.
        /// </summary>
        private readonly Dictionary<Type, List<IExtension>> _extensionsByAttributeType = new Dictionary<Type, List<IExtension>>();
        /// <summary>
        /// One point per attribute type, created on the first request and locked during lookups.
        /// </summary>
        private readonly Dictionary<Type, IExtensionPoint> _extensionPoints = new Dictionary<Type, IExtensionPoint>();

        public PluginRegistry(IPluginLocator pluginLocator, IPluginStateHandler stateHandler, IPluginTypeLoader typeLoader,
            IPluginCache pluginCache, IPluginFilter pluginFilter, bool ignoreCache, IObjectResolver objectResolver)
        {
            PluginLocator = pluginLocator;
            StateHandler = stateHandler;
            PluginCache = pluginCache;
            _typeLoader = typeLoader ?? new DefaultPluginTypeLoader();
            _pluginFilter = pluginFilter;
            _objectResolver = objectResolver;

            var validatingLocator = pluginLocator as IValidatingPluginLocator;
            // A validating locator's descriptors are copied to an array before any loading; other
            // locators' descriptors are enumerated as loading goes.
            IEnumerable<IPluginDescriptor> descriptors = validatingLocator != null
                ? validatingLocator.ValidatedDescriptors.ToArray()
                : pluginLocator.GetPluginDescriptors();
            foreach (IPluginDescriptor descriptor in descriptors)
            {
                LoadPlugin(descriptor, ignoreCache);
            }
        }

        public IPluginLocator PluginLocator { get; private set; }

        public IList<IPlugin> Plugins
        {
            get { return new ReadOnlyCollection<IPlugin>(_plugins); }
        }

        internal IPluginStateHandler StateHandler { get; private set; }

        internal IPluginCache PluginCache { get; private set; }

        public IExtensionPoint GetExtensionPoint<T>() where T : ExtensionAttribute
        {
            return GetExtensionPoint(typeof(T));
        }

        public IExtensionPoint GetExtensionPoint(Type extensionAttributeType)
        {
            lock (_extensionPoints)
            {
                IExtensionPoint extensionPoint;
                // The first request for a type builds its point; later requests get the same
                // instance. A type with no extensions gets an empty list, never null.
                if (!_extensionPoints.TryGetValue(extensionAttributeType, out extensionPoint))
                {
                    List<IExtension> extensions;
                    _extensionsByAttributeType.TryGetValue(extensionAttributeType, out extensions);
                    extensionPoint = new ExtensionPoint(extensionAttributeType, extensions ?? new List<IExtension>());
                    _extensionPoints.Add(extensionAttributeType, extensionPoint);
                }
                return extensionPoint;
            }
        }

        private void LoadPlugin(IPluginDescriptor descriptor, bool ignoreCache)
        {
            // The filter sees only the descriptor name, so a rejected plug-in's manifest is never
            // read and the plug-in is not reported or listed.
            if (_pluginFilter != null && !_pluginFilter.ShouldLoadPlugin(descriptor.Name))
            {
                return;
            }

            XElement manifest;
            Plugin plugin;
            try
            {
                manifest = PluginModelReader.LoadManifest(descriptor);
                var id = new PluginId((string)manifest.Attribute("id"));
                string version = (string)manifest.Attribute("version");
                // A plug-in is enabled unless the cache says otherwise; with ignoreCache set or no
                // cache, it is always enabled.
                bool enabled = ignoreCache || PluginCache == null || PluginCache.IsPluginEnabled(id);
                // A missing name falls back to the id text, and an empty version gives null. A
                // malformed version throws here, so the whole plug-in is reported and left out.
                plugin = new Plugin(this, descriptor, id, (string)manifest.Attribute("name") ?? id.Id,
                    string.IsNullOrEmpty(version) ? null : new Version(version), enabled);
            }
            catch (Exception ex)
            {
                PluginManager.OnPluginLoadException(descriptor, ex);
                return;
            }

            var reader = new PluginModelReader(descriptor, _typeLoader);
            foreach (XElement extensionElement in manifest.Elements("extension"))
            {
                Extension extension;
                try
                {
                    extension = CreateExtension(plugin, reader, extensionElement);
                }
                catch (Exception ex)
                {
                    // Reflection calls in the reader wrap exceptions thrown by attribute
                    // constructors or setters in TargetInvocationException; the inner one is
                    // reported instead. Only this extension is skipped.
                    PluginManager.OnPluginLoadException(descriptor, ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex);
                    continue;
                }

                // The extension filter runs after the extension is built, so a filtered
                // extension's types are still loaded and validated.
                if (_pluginFilter != null && !_pluginFilter.ShouldLoadExtension(plugin, extension.ExtensionAttribute.Id))
                {
                    continue;
                }

                plugin.AddExtension(extension);
                // Extensions of a disabled plug-in stay listed on the plug-in but never reach an
                // extension point.
                if (plugin.Enabled)
                {
                    List<IExtension> extensions;
                    Type attributeType = extension.ExtensionAttribute.GetType();
                    if (!_extensionsByAttributeType.TryGetValue(attributeType, out extensions))
                    {
                        extensions = new List<IExtension>();
                        _extensionsByAttributeType.Add(attributeType, extensions);
                    }
                    extensions.Add(extension);
                }
            }

            // The plug-in is listed even when every one of its extensions failed.
            _plugins.Add(plugin);
        }

        private Extension CreateExtension(Plugin plugin, PluginModelReader reader, XElement extensionElement)
        {
            Type extensionType = reader.LoadType((string)extensionElement.Attribute("type"));

            XElement attributeElement = extensionElement.Element("extensionAttribute");
            if (attributeElement == null)
            {
                // The extension type is loaded first, so this message can name it.
                throw new InvalidDataException(string.Format("The extension '{0}' has no extension attribute.", extensionType.FullName));
            }
            // An attribute that is not an ExtensionAttribute fails this cast; LoadPlugin catches
            // it and skips the extension.
            var extensionAttribute = (ExtensionAttribute)reader.ProcessCustomAttributesNode(attributeElement);
            // Resource keys are resolved before validation, so the checks see the final strings.
            ResolvePluginResources(extensionAttribute, plugin.Resources);

            XElement auxiliaryElements = extensionElement.Element("auxiliaryExtensionAttributes");
            AuxiliaryExtensionAttribute[] auxiliaryAttributes = auxiliaryElements == null
                ? new AuxiliaryExtensionAttribute[0]
                : auxiliaryElements.Elements("auxiliaryExtensionAttribute")
                    .Select(element => (AuxiliaryExtensionAttribute)reader.ProcessCustomAttributesNode(element))
                    .ToArray();
            foreach (AuxiliaryExtensionAttribute auxiliaryAttribute in auxiliaryAttributes)
            {
                ResolvePluginResources(auxiliaryAttribute, plugin.Resources);
            }

            var context = new ExtensionValidationContext(extensionAttribute, extensionType, auxiliaryAttributes);
            if (!context.Validate())
            {
                // All validation errors are joined into one message, and LoadPlugin reports it for
                // this extension only.
                throw new InvalidDataException(string.Format("The extension '{0}' of plug-in '{1}' is not valid: {2}",
                    extensionType.FullName, plugin.Id, string.Join(" ", context.Errors)));
            }

            return new Extension(this, plugin, extensionType, extensionAttribute, auxiliaryAttributes, extensionElement, _objectResolver);
        }

        /// <summary>
        /// Replaces the value of each string property marked <see cref="PluginResourceAttribute"/>
        /// with the plug-in resource string of that key, where there is one.
        /// </summary>
        private static void ResolvePluginResources(Attribute attribute, PluginResources resources)
        {
            foreach (PropertyInfo property in attribute.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                // Only string properties that can be read and written, and that carry
                // PluginResourceAttribute directly or through inheritance, are resolved.
                if (property.PropertyType != typeof(string) || !property.CanRead || !property.CanWrite
                    || !Attribute.IsDefined(property, typeof(PluginResourceAttribute), true))
                {
                    continue;
                }

                var key = (string)property.GetValue(attribute, null);
                // A null or empty value is left alone; a key with no resource string is written
                // back unchanged.
                if (!string.IsNullOrEmpty(key))
                {
                    property.SetValue(attribute, resources.Resolve(key), null);
                }
            }
        }
    }
}
