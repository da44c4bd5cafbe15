using System;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Marks an assembly as a plug-in. The name is a key into the plug-in resources when they
    /// hold one, else the name itself.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = false)]
    public sealed class PluginAttribute : Attribute
    {
        public PluginAttribute()
        {
        }

        public PluginAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Gets or sets the name of the plug-in.
        /// </summary>
        public string Name { get; set; }
    }
}
