using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A view's place in the main window: the window, the view's reference, its share of the
    /// command bars and its service context.
    /// </summary>
    public interface IViewSite
    {
        IStudioWindow Window { get; }

        IViewReference ViewReference { get; }

        ISubCommandBars CommandBars { get; }

        IServiceContext ServiceContext { get; }
    }
}
