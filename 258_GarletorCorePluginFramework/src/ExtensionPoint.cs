/*
 * Pairs an extension attribute type with the extensions found for it. Its name and behavior come
 * from the type's ExtensionPointInfoAttribute.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// An extension point with the extensions of the enabled plug-ins.
    /// </summary>
    internal class ExtensionPoint : IExtensionPoint
    {
        public ExtensionPoint(Type extensionAttributeType, IList<IExtension> extensions)
        {
            ExtensionAttributeType = extensionAttributeType;
            // With inherit false, only an attribute declared on this exact type counts. Without
            // one, the name falls back to the type name and the behavior to Normal.
            var info = (ExtensionPointInfoAttribute)Attribute.GetCustomAttribute(extensionAttributeType, typeof(ExtensionPointInfoAttribute), false);
            Name = info != null ? info.Name : extensionAttributeType.Name;
            Behavior = info != null ? info.Behavior : ExtensionPointBehavior.Normal;
            // The wrapper does not copy the list. Later changes to the passed list show through,
            // but callers cannot change it through Extensions.
            Extensions = new ReadOnlyCollection<IExtension>(extensions);
        }

        public Type ExtensionAttributeType { get; private set; }

        public string Name { get; private set; }

        public ExtensionPointBehavior Behavior { get; private set; }

        public IList<IExtension> Extensions { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
