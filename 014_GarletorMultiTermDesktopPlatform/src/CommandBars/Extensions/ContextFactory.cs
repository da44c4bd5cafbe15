using System;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars.Extensions;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// The context of an action declared through the integration API, from the type its declaration names.
    /// </summary>
    public static class ContextFactory
    {
        [CLSCompliant(false)]
        public static IActionContext GetActionContext(Type contextType)
        {
            // No type: the action is not bound to a view and works everywhere.
            if (contextType == null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.Global, null);
            }

            // A bound controller is checked before a view, so a type carrying both takes the
            // controller's view id.
            var bindControllerAttribute = contextType.GetAttributeOrDefault<BindControllerAttribute>();
            if (bindControllerAttribute != null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.View, bindControllerAttribute.ViewId);
            }

            var viewAttribute = contextType.GetAttributeOrDefault<ViewAttribute>();
            if (viewAttribute != null)
            {
                return new ActionContext(PluginTargetCommandBarSiteType.View, viewAttribute.Id);
            }

            throw new ArgumentException($"{contextType} id not a valid context class. ");
        }
    }
}
