using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform
{    
    /// <summary>
    /// Defines the site of a view.
    /// </summary>
    public interface IViewSite
    {
        /// <summary>
        /// Gets the studio.
        /// </summary>
        IStudio Studio { get; }

        /// <summary>
        /// Gets the studio window.
        /// </summary>
        IStudioWindow Window { get; }

        /// <summary>
        /// Gets the view reference.
        /// </summary>
        IViewReference ViewReference { get; }

        /// <summary>
        /// Gets the command bars of the view.
        /// </summary>
        ICommandBars CommandBars { get; }

        /// <summary>
        /// Gets the service context.
        /// </summary>
        IServiceContext ServiceContext { get; }

        /// <summary>
        /// Gets or sets the title of the view.
        /// </summary>
        string ViewTitle { get; set; }
    }
}
