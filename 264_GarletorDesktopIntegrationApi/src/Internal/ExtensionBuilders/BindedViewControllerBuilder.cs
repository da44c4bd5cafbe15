/*
 * Builds a controller extension by binding the plugin's default controller to an existing view of
 * the active studio window, found by the view id on its BindControllerAttribute. The controller
 * receives the view and is initialized with the view's site in public form. When the site is a
 * ViewSite, it also follows activation changes. A missing view raises an exception instead of
 * returning an unbound controller.
 */
using System;
using Garletor.Core.PluginFramework;
using Garletor.Core.PluginFramework.Integration;
using Garletor.Desktop.IntegrationApi.Extensions.Internal;
using Garletor.Desktop.IntegrationApi.Internal.Adaptors;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;

namespace Garletor.Desktop.IntegrationApi.Internal.ExtensionBuilders
{
    [ExtensionBuilder(typeof (BindControllerAttribute), typeof (IBindedController))]
    internal class BindedViewControllerBuilder : IExtensionBuilder
    {
        public object Build(IExtension extension, object defaultInstance, ExtensionArguments arguments)
        {
            var attribute = (BindControllerAttribute)extension.ExtensionAttribute;

            var controller = (AbstractBindedController)defaultInstance;
            // The cast requires the active window to be a StudioWindow; any other type throws
            // InvalidCastException.
            var view = ((StudioWindow)StudioPlatform.Studio.ActiveWindow).GetController(attribute.ViewId);
            if (view != null)
            {
                controller.View = view;
                ((IViewController)controller).Initialize(view.ViewSite.ToPublic());
                var site = view.ViewSite as ViewSite;
                if (site != null)
                {
                    site.OnActivation += (sender, eventArgs) =>controller.OnActivationChanged(true);
                    site.OnDeactivation += (sender, eventArgs) =>controller.OnActivationChanged(false);
                }
                return controller;
            }
            throw new Exception($"Controller {extension.ExtensionType.Name} could not be binded because the view is missing");
        }
    }
}
