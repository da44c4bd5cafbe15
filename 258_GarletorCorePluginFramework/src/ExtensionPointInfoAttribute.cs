using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Marks an <see cref="ExtensionAttribute"/> type as an extension point. Every extension
    /// attribute type carries exactly one; the manifest writer skips extensions whose attribute
    /// type has none.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
    public sealed class ExtensionPointInfoAttribute : Attribute
    {
        public ExtensionPointInfoAttribute(string name)
            : this(name, ExtensionPointBehavior.Normal)
        {
        }

        public ExtensionPointInfoAttribute(string name, ExtensionPointBehavior behavior)
        {
            Name = name;
            Behavior = behavior;
        }

        /// <summary>
        /// Gets the display name of the extension point.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Gets the behavior of the extension point.
        /// </summary>
        public ExtensionPointBehavior Behavior { get; private set; }
    }
}
