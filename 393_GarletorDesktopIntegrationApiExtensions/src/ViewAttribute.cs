using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in's view.
    /// </summary>
    [ExtensionPointInfo("Views", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewAttribute : ExtensionAttribute, ILocationAware
    {
        public ViewAttribute()
        {
        }

        public ViewAttribute(string id)
        {
            Id = id;
        }

        /// <summary>
        /// True when other plug-ins may dock view parts into the view.
        /// </summary>
        public bool AllowViewParts { get; set; }

        public string HelpTopic { get; set; }

        /// <summary>
        /// The keys that switch to the view.
        /// </summary>
        public System.Windows.Forms.Keys Shortcut { get; set; }

        /// <summary>
        /// Where the view goes among the views (a default view location type); none puts it last.
        /// </summary>
        public Type LocationByType { get; set; }

        public uint ZIndex { get; set; }

        public bool IsSeparator { get; set; }
    }
}
