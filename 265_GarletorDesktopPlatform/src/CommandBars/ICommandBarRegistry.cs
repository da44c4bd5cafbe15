/*
 * Adds command bar extensions to a Studio window at several scopes: the window itself, one view,
 * one view part, every view, or a context menu.
 */
namespace Garletor.Desktop.Platform.CommandBars
{
    public interface ICommandBarRegistry
    {
        void AddWindowCommandBarExtensions(IStudioWindow studioWindow);
        void AddViewCommandBarExtensions(IView view, IStudioWindow studioWindow);
        void AddViewPartCommandBarExtensions(IStudioWindow studioWindow, IViewPart viewPart, IView dockingView = null);
        void AddCommandBarExtensionsForAllViews(IStudioWindow window);
        void AddContextMenuExtensions(IContextMenu contextMenu, IStudioWindow window);
    }
}
