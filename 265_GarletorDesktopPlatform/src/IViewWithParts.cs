using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines a view that contains view parts.
    /// </summary>
    public interface IViewWithParts : IView
    {
        /// <summary>
        /// Occurs when a view part has been added.
        /// </summary>
        event ViewPartStateEventHandler ViewPartAdded;

        /// <summary>
        /// Occurs when a view part has been removed.
        /// </summary>
        event ViewPartStateEventHandler ViewPartRemoved;

        /// <summary>
        /// Occurs when a view part has been initialized.
        /// </summary>
        event ViewPartStateEventHandler ViewPartInitialized;

        /// <summary>
        /// Occurs when a view part has been shown.
        /// </summary>
        event ViewPartStateEventHandler ViewPartShown;

        /// <summary>
        /// Occurs when a view part has been hidden.
        /// </summary>
        event ViewPartStateEventHandler ViewPartHidden;

        /// <summary>
        /// Occurs when a view part has been activated.
        /// </summary>
        event ViewPartStateEventHandler ViewPartActivated;

        /// <summary>
        /// Occurs when a view part has been deactivated.
        /// </summary>
        event ViewPartStateEventHandler ViewPartDeactivated;

        /// <summary>
        /// Occurs when the active view part has changed.
        /// </summary>
        event ViewPartStateEventHandler ActiveViewPartChanged;

        /// <summary>
        /// Gets or sets the active view part.
        /// </summary>
        IViewPartReference ActiveViewPart { get; set; }

        /// <summary>
        /// Gets the view parts of the view.
        /// </summary>
        ViewPartReferenceCollection ViewParts { get; }

        /// <summary>
        /// Creates a toolbar manager for the specified view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <returns>The toolbar manager.</returns>
        IToolBarManager CreateViewPartToolBarManager(IViewPartReference viewPartReference);

        /// <summary>
        /// Registers a view part command bar provider.
        /// </summary>
        /// <param name="viewPartCommandBarProvider">The command bar provider.</param>
        void RegisterViewPartCommandBarProvider(IViewPartCommandBarProvider viewPartCommandBarProvider);

        /// <summary>
        /// Gets the registered view part command bar providers.
        /// </summary>
        IViewPartCommandBarProvider[] ViewPartCommandBarProviders { get; }

        /// <summary>
        /// Updates the visibility of the view part command bar providers.
        /// </summary>
        void UpdateViewPartCommandBarProviderVisibility();

        /// <summary>
        /// Determines whether the specified view part is in the view.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <returns><b>True</b> if the view part is in the view, otherwise <b>False</b>.</returns>
        bool IsInView(IViewPartReference viewPartReference);

        /// <summary>
        /// Initializes the specified view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        void InitializeViewPart(IViewPartReference viewPartReference);

        /// <summary>
        /// Shows the specified view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        void ShowViewPart(IViewPartReference viewPartReference);

        /// <summary>
        /// Shows the part, one of the view's, selecting its tab when <paramref name="selectTab"/> is set.
        /// </summary>
        void ShowViewPart(IViewPart viewPart, bool selectTab);
    }
}
