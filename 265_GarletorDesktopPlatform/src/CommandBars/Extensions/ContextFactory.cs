using System;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.Platform.Implementation.CommandBars;
using Garletor.Desktop.Platform.Implementation.CommandBars.Extensions;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Defines a dynamic action context (i.e. editor context, project context, batch context).
    /// </summary>
    public static class ContextFactory
    {
        /// <summary>
        /// Gets the control context.
        /// </summary>
        /// <param name="contextType">Context control type.</param>
        /// <returns>Control context.</returns>
        /// <exception cref="ArgumentException">Provided control type is not valid.</exception>
        [CLSCompliant(false)]
        public static IActionContext GetActionContext(this Type contextType)
        {
            // A null type means the action is not bound to any view, so it gets the general
            // context.
            if (contextType == null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.General);
            }
            // A bound controller attribute is checked before a view attribute, so a type carrying
            // both takes the controller's view id.
            var bindControllerAttribute = contextType.GetAttributeOrDefault<BindControllerAttribute>();
            if (bindControllerAttribute != null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.UiControl, bindControllerAttribute.ViewId);
            }

            var viewAttribute = contextType.GetAttributeOrDefault<ViewAttribute>();
            if (viewAttribute != null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.UiControl, viewAttribute.Id);
            }

            // Any other non-null type is rejected; there is no fallback to the general context.
            throw new ArgumentException($"{contextType} id not a valid context class. ");
        }
    }
}
