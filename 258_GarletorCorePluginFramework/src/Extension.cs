/*
 * An extension that the plug-in registry builds from a manifest element. It holds its plug-in,
 * type, attributes and element, finds its extension point through the registry, and creates
 * instances on demand through an object resolver.
 */
using System;
using System.Linq;
using System.Xml.Linq;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// An extension read from a plug-in manifest.
    /// </summary>
    internal class Extension : IExtension
    {
        /// <summary>
        /// Kept so ExtensionPoint can ask the registry on every access instead of storing the
        /// point.
        /// </summary>
        private readonly PluginRegistry _registry;
        /// <summary>
        /// Handed to the resolver as the attributeElement when an instance is created.
        /// </summary>
        private readonly XElement _element;
        private readonly IObjectResolver _objectResolver;

        public Extension(PluginRegistry registry, Plugin plugin, Type extensionType, ExtensionAttribute extensionAttribute,
            AuxiliaryExtensionAttribute[] auxiliaryExtensionAttributes, XElement element, IObjectResolver objectResolver)
        {
            _registry = registry;
            Plugin = plugin;
            ExtensionType = extensionType;
            ExtensionAttribute = extensionAttribute;
            AuxiliaryExtensionAttributes = auxiliaryExtensionAttributes;
            _element = element;
            _objectResolver = objectResolver;
        }

        public ExtensionAttribute ExtensionAttribute { get; private set; }

        public AuxiliaryExtensionAttribute[] AuxiliaryExtensionAttributes { get; private set; }

        public Type ExtensionType { get; private set; }

        public IPlugin Plugin { get; private set; }

        public IExtensionPoint ExtensionPoint
        {
            // Keyed by the attribute's runtime type, so an attribute subclass is looked up as its
            // own type, not as its base.
            get { return _registry.GetExtensionPoint(ExtensionAttribute.GetType()); }
        }

        public T[] GetAuxiliaryExtensionAttributes<T>() where T : AuxiliaryExtensionAttribute
        {
            // OfType also matches subclasses of T; each call builds a new array, empty when none
            // match.
            return AuxiliaryExtensionAttributes.OfType<T>().ToArray();
        }

        /// <summary>
        /// The registry's object resolver creates the instance when it can, else the
        /// <see cref="DefaultObjectResolver"/> does; an <see cref="IExtensionAware"/> instance is
        /// told its extension.
        /// </summary>
        public object CreateInstance()
        {
            // The default resolver is used without asking its CanResolve, so a type it cannot
            // build fails inside Activator.CreateInstance.
            IObjectResolver resolver = _objectResolver != null && _objectResolver.CanResolve(ExtensionType)
                ? _objectResolver
                : DefaultResolver;
            object instance = resolver.CreateObject(ExtensionType, _element);
            var extensionAware = instance as IExtensionAware;
            if (extensionAware != null)
            {
                // Set only after construction, so the instance's constructor cannot see its
                // extension yet.
                extensionAware.Extension = this;
            }
            return instance;
        }

        /// <summary>
        /// One instance serves every extension, since DefaultObjectResolver keeps no state.
        /// </summary>
        private static readonly IObjectResolver DefaultResolver = new DefaultObjectResolver();

        public override string ToString()
        {
            // For example, Id "a.b" on type My.Foo gives "a.b (My.Foo)".
            return ExtensionAttribute.Id + " (" + ExtensionType.FullName + ")";
        }
    }
}
