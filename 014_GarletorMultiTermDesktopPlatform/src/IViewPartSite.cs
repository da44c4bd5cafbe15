using Garletor.MultiTerm.Desktop.Platform.CommandBars;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Represents the method that will handle an <see cref="IViewPartSite"/> event.
    /// </summary>
    public delegate void ViewPartSiteEventHandler(IViewPartSite site);

    /// <summary>
    /// Defines the site of a view part.
    /// </summary>
    public interface IViewPartSite
    {
        /// <summary>
        /// Occurs when the title of the view part has changed.
        /// </summary>
        event ViewPartSiteEventHandler TitleChanged;

        /// <summary>
        /// Gets the studio.
        /// </summary>
        IStudio Studio { get; }

        /// <summary>
        /// Gets the studio window.
        /// </summary>
        IStudioWindow Window { get; }

        /// <summary>
        /// Gets the view that contains the view part.
        /// </summary>
        IViewWithParts View { get; }

        /// <summary>
        /// Gets the view part reference.
        /// </summary>
        IViewPartReference ViewPartReference { get; }

        /// <summary>
        /// Gets whether the view part is active.
        /// </summary>
        bool IsActive { get; }

        /// <summary>
        /// Gets whether the view part is visible.
        /// </summary>
        bool IsVisible { get; }

        /// <summary>
        /// Gets whether the view part is in the view.
        /// </summary>
        bool IsInView { get; }

        /// <summary>
        /// Gets or sets the title of the view part.
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// Gets the command bars of the view part.
        /// </summary>
        ICommandBars CommandBars { get; }

        /// <summary>
        /// Gets the service context.
        /// </summary>
        IServiceContext ServiceContext { get; }

        /// <summary>
        /// Called when the view part is shown.
        /// </summary>
        void OnShow();

        /// <summary>
        /// Called when the view part is hidden.
        /// </summary>
        void OnHide();

        /// <summary>
        /// Called when the view part is activated.
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Called when the view part is deactivated.
        /// </summary>
        void OnDeactivate();

        /// <summary>
        /// Sets the visibility of the view part command bar.
        /// </summary>
        /// <param name="visible">Whether the command bar is visible.</param>
        void SetViewPartCommandBarVisibility(bool visible);
    }
}
