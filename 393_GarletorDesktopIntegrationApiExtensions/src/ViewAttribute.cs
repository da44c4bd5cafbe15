using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    /// <summary>
    /// Declares a plug-in's view.
    /// </summary>
    [ExtensionPointInfo("Views", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ViewAttribute : ExtensionAttribute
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
    }
}
