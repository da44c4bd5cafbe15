using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Validation;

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

        /// <summary>
        /// A bound controller is known by the view it belongs to, not by an id and a name of its own: it needs the view's
        /// id.
        /// </summary>
        public override void Validate(IExtensionAttributeInfo info, IExtensionValidationContext context)
        {
            if (string.IsNullOrEmpty(ViewId))
            {
                context.ReportError("PFV001", "The 'ViewId' property of the bound controller attribute is null or empty.");
            }
        }
    }
}
