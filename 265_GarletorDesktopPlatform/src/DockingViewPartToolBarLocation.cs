namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Specifies the view part toolbar location.
    /// </summary>
    public enum DockingViewPartToolBarLocation
    {
        /// <summary>
        /// The main tool bar area, i.e. all the view part tool bars will be rendered in the same row.
        /// </summary>
        MainToolBarArea,

        /// <summary>
        /// The view part tool bar are, i.e. all the view part tool bars will be rendered above the actual view part content.
        /// </summary>
        ViewPartToolBarArea,

        /// <summary>
        /// The view part has no tool bar.
        /// </summary>
        None,

        /// <summary>
        /// Above the view part content, as <see cref="ViewPartToolBarArea"/>.
        /// </summary>
        Top = ViewPartToolBarArea
    }
}
