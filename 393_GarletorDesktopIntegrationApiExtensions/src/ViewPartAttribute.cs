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
    }
}
