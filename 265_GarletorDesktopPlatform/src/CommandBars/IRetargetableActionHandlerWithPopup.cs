namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Handler that also supplies the popup content; PopupControl must be non-null and must not be
    /// shown elsewhere.
    /// </summary>
    public interface IRetargetableActionHandlerWithPopup : IRetargetableActionHandler
    {
        /// <summary>
        /// The control used as popup for the target action. 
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
