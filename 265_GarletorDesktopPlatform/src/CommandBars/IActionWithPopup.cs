namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// An action whose ICommandBarItem representation should have a popup attached.
    /// 
    /// When implementing this interface, OnShowingPopup (and OnPopupClosed, optionally) 
    /// must be overridden to perform any action needed when the popup is opened 
    /// (e.g. executing action to populate the underlying data) and closed
    /// </summary>
    public interface IActionWithPopup : IAction
    {
        /// <summary>
        /// The control used as popup. 
        /// It should not be null and it should not be shown as a popup to 
        /// avoid duplication of display.
        /// </summary>
        IPopupControl PopupControl { get; }

        /// <summary>
        /// Called when the action popup will be shown, before it's shown to the user
        /// </summary>
        void OnShowingPopup();

        /// <summary>
        /// Called when the action popup is closed
        /// </summary>
        void OnPopupClosed();
    }
}
