using System;

namespace Garletor.ComponentModel
{
    /// <summary>
    /// States how an extension point's contract is versioned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExtensionPointContractAttribute : Attribute
    {
        /// <summary>
        /// The version of the plug-in system the contract belongs to.
        /// </summary>
        public int PluginSystemVersion { get; set; } = 1;

        public ExtensionPointVersioningPolicy VersioningPolicy { get; set; }
    }
}
