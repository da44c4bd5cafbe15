using System;
using Garletor.Core.PluginFramework;

namespace Garletor.Desktop.IntegrationApi.Extensions.Internal
{
    /// <summary>
    /// Binds a controller class to one of the application's own views.
    /// </summary>
    [ExtensionPointInfo("Bound controllers", ExtensionPointBehavior.Static)]
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class BindControllerAttribute : ExtensionAttribute
    {
        public BindControllerAttribute()
        {
        }

        public BindControllerAttribute(string viewId)
        {
            ViewId = viewId;
        }

        /// <summary>
        /// The id of the view the controller belongs to.
        /// </summary>
        public string ViewId { get; set; }
    }
}
