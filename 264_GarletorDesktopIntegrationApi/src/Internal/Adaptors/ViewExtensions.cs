/*
 * Converts between platform views and the public view context. ToPublic wraps an existing view, or
 * the view behind a view site, in a snapshot adapter. The internal conversions build a context
 * from a plugin's view extension and wrap the plugin controller in either a plain internal view or
 * a docking view.
 */
using Garletor.Core.PluginFramework;
using Garletor.Desktop.Platform;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.IntegrationApi.Internal.Adaptors
{
    internal static class ViewExtensions
    {
        public static IViewContext ToPublic(this IView view)
        {
            return new PublicViewContextAdapter(view);
        }

        public static IViewContext ToPublic(this IViewSite viewSite)
        {
            // This follows the path from site to view reference to view, then wraps that view.
            return viewSite.ViewReference.View.ToPublic();
        }

        public static AbstractView ToInternal(this AbstractViewController controller, IExtension extension)
        {
            var viewContext = new PublicViewContextAdapter(extension);
            return new InternalViewAdapter(controller, viewContext); 
        }

        public static AbstractDockingView ToInternalDockingView(this AbstractViewController controller, ILoggerFactory loggerFactory, IStudioWindow studioWindow, IExtension extension, IEventAggregator eventAggregator)
        {
            var viewContext = new PublicViewContextAdapter(extension);
            return new InternalDockingViewAdaptor(controller, loggerFactory, studioWindow, viewContext, eventAggregator);
        }
    }
}
