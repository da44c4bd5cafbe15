using System;
using System.Collections.Generic;
using System.Linq;

namespace Garletor.Core.PluginFramework.Integration
{
    /// <summary>
    /// Builds objects of a target type from extensions through the extension builders declared
    /// in the default plug-in registry. A builder serves the extensions whose attribute is of its
    /// extension attribute type or derives from it; the builder instances are created once per
    /// registry.
    /// </summary>
    public static class ExtensionsFactory
    {
        private static readonly object SyncRoot = new object();
        private static IPluginRegistry _builderRegistry;
        private static Dictionary<IExtension, IExtensionBuilder> _builders;

        /// <summary>
        /// Builds a <typeparamref name="T"/> from the extension, handing its own instance to the builder.
        /// </summary>
        public static T Create<T>(IExtension extension)
        {
            return Create<T>(extension, null, true);
        }

        /// <summary>
        /// Builds a <typeparamref name="T"/> from the extension. Without a builder for the
        /// extension, its own instance is returned when it is a <typeparamref name="T"/>.
        /// </summary>
        /// <param name="extension">The extension.</param>
        /// <param name="arguments">Arguments for the builder; may be null.</param>
        /// <param name="createDefaultInstance">True to create the extension's own instance and hand it to the builder.</param>
        public static T Create<T>(IExtension extension, ExtensionArguments arguments, bool createDefaultInstance)
        {
            object defaultInstance = createDefaultInstance ? extension.CreateInstance() : null;
            return Create<T>(extension, defaultInstance, arguments);
        }

        /// <summary>
        /// Builds a <typeparamref name="T"/> from the extension, handing the builder the extension's own instance the
        /// caller made (through its container). Without a builder for the extension, that instance is returned when it is
        /// a <typeparamref name="T"/>.
        /// </summary>
        public static T Create<T>(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            IExtensionBuilder builder = FindBuilder(extension.ExtensionAttribute.GetType(), typeof(T));
            if (builder == null)
            {
                return defaultInstance is T ? (T)defaultInstance : default(T);
            }

            object result = builder.Build(extension, defaultInstance, arguments);
            if (result != null)
            {
                ExtensionsRepository.Instance.Add(extension, defaultInstance, result);
            }
            return result is T ? (T)result : default(T);
        }

        /// <summary>
        /// Builds a <typeparamref name="T"/> from each extension of the extension point of
        /// <typeparamref name="TExtensionAttribute"/>.
        /// </summary>
        public static T[] Create<TExtensionAttribute, T>() where TExtensionAttribute : ExtensionAttribute
        {
            return Create<TExtensionAttribute, T>(null, true);
        }

        /// <summary>
        /// Builds a <typeparamref name="T"/> from each extension of the extension point of
        /// <typeparamref name="TExtensionAttribute"/>; extensions that build to nothing are left out.
        /// </summary>
        public static T[] Create<TExtensionAttribute, T>(ExtensionArguments arguments, bool createDefaultInstance)
            where TExtensionAttribute : ExtensionAttribute
        {
            var results = new List<T>();
            foreach (IExtension extension in PluginManager.DefaultPluginRegistry.GetExtensionPoint<TExtensionAttribute>().Extensions)
            {
                T result = Create<T>(extension, arguments, createDefaultInstance);
                if (result != null)
                {
                    results.Add(result);
                }
            }
            return results.ToArray();
        }

        private static IExtensionBuilder FindBuilder(Type extensionAttributeType, Type targetType)
        {
            IPluginRegistry registry = PluginManager.DefaultPluginRegistry;
            lock (SyncRoot)
            {
                if (!ReferenceEquals(registry, _builderRegistry))
                {
                    _builderRegistry = registry;
                    _builders = new Dictionary<IExtension, IExtensionBuilder>();
                }

                IExtension builderExtension = registry.GetExtensionPoint<ExtensionBuilderAttribute>().Extensions
                    .Where(extension => IsBuilderFor((ExtensionBuilderAttribute)extension.ExtensionAttribute, extensionAttributeType, targetType))
                    .OrderBy(extension => ((ExtensionBuilderAttribute)extension.ExtensionAttribute).ExtensionAttributeType == extensionAttributeType ? 0 : 1)
                    .FirstOrDefault();
                if (builderExtension == null)
                {
                    return null;
                }

                IExtensionBuilder builder;
                if (!_builders.TryGetValue(builderExtension, out builder))
                {
                    builder = (IExtensionBuilder)builderExtension.CreateInstance();
                    _builders.Add(builderExtension, builder);
                }
                return builder;
            }
        }

        private static bool IsBuilderFor(ExtensionBuilderAttribute attribute, Type extensionAttributeType, Type targetType)
        {
            return attribute.TargetType == targetType && attribute.ExtensionAttributeType.IsAssignableFrom(extensionAttributeType);
        }
    }
}
