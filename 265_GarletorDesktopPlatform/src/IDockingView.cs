namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines a view whose view parts are docked.
    /// </summary>
    public interface IDockingView : IViewWithParts
    {
        /// <summary>
        /// Gets the view parts displayed in the center area.
        /// </summary>
        ViewPartReferenceCollection CenterViewParts { get; }

        /// <summary>
        /// Gets the docked view parts.
        /// </summary>
        ViewPartReferenceCollection DockedViewParts { get; }

        /// <summary>
        /// Gets or sets the active view configuration.
        /// </summary>
        IDockingViewConfigurationReference ActiveConfiguration { get; set; }

        /// <summary>
        /// Gets the view configurations.
        /// </summary>
        DockingViewConfigurationCollection Configurations { get; }

        /// <summary>
        /// Gets or sets whether the configurations menu is shown.
        /// </summary>
        bool ShowConfigurationsMenu { get; set; }

        /// <summary>
        /// Resets the layout of the view parts.
        /// </summary>
        /// <param name="activeConfigurationOnly">Whether only the active configuration is reset.</param>
        void ResetViewPartLayout(bool activeConfigurationOnly);

        /// <summary>
        /// Adds a view part to the view.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        void AddViewPart(IViewPartReference viewPartReference);

        /// <summary>
        /// Gets the layout information of a view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <returns>The layout information.</returns>
        DockingViewPartLayoutInfo GetLayoutInfo(IViewPartReference viewPartReference);

        /// <summary>
        /// Gets the default layout information of a view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <returns>The default layout information.</returns>
        DockingViewPartLayoutInfo GetDefaultLayoutInfo(IViewPartReference viewPartReference);

        /// <summary>
        /// Gets the layout information of a view part in the active configuration.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <returns>The layout information.</returns>
        DockingViewPartLayoutInfo GetActiveConfigurationLayoutExtension(IViewPartReference viewPartReference);

        /// <summary>
        /// Sets the layout information of a view part.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        /// <param name="layoutInfo">The layout information.</param>
        void SetLayoutInfo(IViewPartReference viewPartReference, DockingViewPartLayoutInfo layoutInfo);

        /// <summary>
        /// Removes a view part from the view.
        /// </summary>
        /// <param name="viewPartReference">The view part reference.</param>
        void RemoveViewPart(IViewPartReference viewPartReference);
    }
}
