using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the interface for the extension providing an action that manages a popup control.
    /// </summary>
    public interface IActionWithPopup : IAction
    {
        /// <summary>
        /// Gets the control that this action will auto-display as a popup window in response to user interaction.
        /// </summary>
        IPopupControl PopupControl { get; }

        /// <summary>
        /// Called by studio to notify the action instance that the popup it provided will be shown.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The schema and mechanism are the same those in place for <see cref="ActionCommandBarBuilderAttribute"/> dynamic context menus
        /// and the usage is virtually idential to an <see cref="ICommandBarCustomization"/> such as context menu customizations.
        /// </para>
        /// <para>
        /// The goal to avoid impacting startup performance. Building many comand bars - all implementations of
        /// <see cref="IActionWithPopup"/> including graphically rich popup controls can be tasking for the
        /// CPU and GDI usage.
        /// </para>
        /// <para>
        /// Studio waits until the action requires execution and will do so immediately prior to displaying the
        /// toolbar button popup window. This method can be used to set any variables or even completely prepare your
        /// <see cref="PopupControl"/> as needed.
        /// </para>
        /// </remarks>
        void OnShowingPopup();

        /// <summary>
        /// Called by studio to notify that the popup it provided was closed.
        /// </summary>
        /// <remarks>
        /// This method allows the implementing action to perform window clean-up prior
        /// to deallocating the resources of the previously shown window.
        /// </remarks>
        void OnPopupClosed();
    }
}
