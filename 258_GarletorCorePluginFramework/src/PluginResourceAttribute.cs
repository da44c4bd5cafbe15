using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Marks a string property of an extension attribute whose value is a key into the plug-in
    /// resources. When the registry reads the attribute from the manifest, the property gets the
    /// resource string of that key; a key the resources lack is kept as it is.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class PluginResourceAttribute : Attribute
    {
    }
}
