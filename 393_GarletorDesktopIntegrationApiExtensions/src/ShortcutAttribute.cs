using System;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Gives a plug-in's action or view the keys that run it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ShortcutAttribute : AuxiliaryExtensionAttribute
    {
        public ShortcutAttribute(Keys shortcut)
        {
            Shortcut = shortcut;
        }

        public Keys Shortcut { get; }
    }
}
