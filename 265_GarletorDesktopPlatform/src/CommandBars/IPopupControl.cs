using System;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Wraps the Windows Forms content of a popup. The host closes the popup when RequestClosePopup
    /// is raised.
    /// </summary>
    public interface IPopupControl
    {
        /// <summary>
        /// The control representing the popup content.
        /// It derives from System.Windows.Forms.Control
        /// </summary>
        System.Windows.Forms.Control Control { get; }

        /// <summary>
        /// Raised when the popup should be closed by the host 
        /// for example, if an action within the popup was executed
        /// </summary>
        event EventHandler RequestClosePopup;
    }
}
