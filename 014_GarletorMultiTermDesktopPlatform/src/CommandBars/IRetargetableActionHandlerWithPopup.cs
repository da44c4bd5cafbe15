/*
 * A handler that also supplies a popup control and is called when its popup shows and when it
 * closes.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRetargetableActionHandlerWithPopup : IRetargetableActionHandler
    {
        IPopupControl PopupControl { get; }

        void OnShowingPopup();

        void OnPopupClosed();
    }
}
