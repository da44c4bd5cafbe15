using System;
using Garletor.Core.PluginFramework;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Declares a static action: an action made once by the plug-in framework rather than by the container.
    /// </summary>
    [ExtensionPointInfo("Static actions", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StaticActionAttribute : ActionAttribute
    {
        public StaticActionAttribute()
        {
        }

        public StaticActionAttribute(string id, string name, string description, PluginTargetCommandBarSiteType targetCommandBarSiteType)
            : base(id, name, description, targetCommandBarSiteType)
        {
        }
    }
}
