namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Represents a horizontal command bar dockable at the borders of the desktop application window
    /// </summary>
    public interface IToolBar : ICommandBar
    {
        /// <summary>
        /// Determines whether the current toolbar is visible or not
        /// </summary>
        bool Visible { get; set; }

        /// <summary>
        /// Determines whether the current toolbar is showing. In addition to being visible,
        /// it is showing only if it has either commands or user notifications attached
        /// </summary>
        bool IsShowing { get; }

        /// <summary>
        /// The row on which the current toolbar is restored to when re-showing
        /// </summary>
        int DockedRow { get; set; }

        /// <summary>
        /// The column on which the current toolbar is restored to when re-showing
        /// </summary>
        int DockedColumn { get; set; } 

        /// <summary>
        /// Creates a ICommandBarAction instance corresponding to the action registered wit the specified actionId
        /// </summary>
        /// <param name="actionId">Any registered action id</param>
        /// <param name="showText">Determines whether the command bar item has text or not</param>
        /// <returns></returns>
        ICommandBarAction CreateCommandBarAction(string actionId, bool showText);

        /// <summary>
        /// Used internally by the Studio (don't use directly)
        /// </summary>
        /// <param name="show">Internal use only</param>
        void ShowToolBarInternal(bool show);

        /// <summary>
        /// Saves the current state into Studio's settings folder
        /// </summary>
        void SaveState();
    }
}
