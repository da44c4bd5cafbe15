using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in's view part.
    /// </summary>
    [ExtensionPointInfo("View parts", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewPartAttribute : ExtensionAttribute
    {
        public ViewPartAttribute()
        {
        }

        public ViewPartAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// The keys that show the view part.
        /// </summary>
        public System.Windows.Forms.Keys Shortcut { get; set; }
    }
}
