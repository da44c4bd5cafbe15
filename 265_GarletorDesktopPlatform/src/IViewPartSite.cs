using System.Windows.Forms;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// A view part site is a view part's interface into the view part container,
    /// which in Studio is the view, contained within the docking system.
    /// </summary>
    public interface IViewPartSite
    {
        event ViewPartSiteEventHandler TitleChanged;
        
        /// <summary>
        /// Gets the window.
        /// </summary>
        /// <value>The window.</value>
        IStudioWindow Window
        {
            get;
        }

        /// <summary>
        /// Gets the view associated with this view part.
        /// </summary>
        /// <value>The view.</value>
        IViewWithParts View
        {
            get;
        }

        /// <summary>
        /// Gets the view part reference.
        /// </summary>
        /// <value>The view part reference.</value>
        IViewPartReference ViewPartReference
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is active.
        /// </summary>
        /// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
        bool IsActive
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is visible.
        /// </summary>
        /// <value><c>true</c> if this instance is visible; otherwise, <c>false</c>.</value>
        bool IsVisible
        {
            get;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in view.
        /// </summary>
        /// <value><c>true</c> if this instance is in view; otherwise, <c>false</c>.</value>
        bool IsInView
        {
            get;
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>The title.</value>
        string Title
        {
            set;
            get;
        }

        /// <summary>
        /// Gets the command bars.
        /// </summary>
        /// <remarks>
        /// The returned <see cref="ICommandBars"/> object can be used to manipulate the view parts toolbar displayed above the view part in the view.
        /// </remarks>
        /// <value>The command bars.</value>
        ICommandBars CommandBars
        {
            get;
        }

        /// <summary>
        /// Gets the service context.
        /// </summary>
        /// <value>The service context.</value>
        IServiceContext ServiceContext
        {
            get;
        }

        /// <summary>
        /// Called when the view part has shown.
        /// </summary>
        void OnShow();

        /// <summary>
        /// Called when the view part has been hidden.
        /// </summary>
        void OnHide();

        /// <summary>
        /// Called when the view part has been selected.
        /// </summary>
        void OnActivate();

        /// <summary>
        /// Called when the view part has been deselected.
        /// </summary>
        void OnDeactivate();

        /// <summary>
        /// Sets view part Command Bar visibility
        /// </summary>
        /// <param name="visible">Command bar visibility flag</param>
        void SetViewPartCommandBarVisibility(bool visible);
    }
}
