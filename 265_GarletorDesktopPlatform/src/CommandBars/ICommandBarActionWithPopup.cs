using System;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Command bar action that has a popup attached
    /// </summary>
    public interface ICommandBarActionWithPopup : ICommandBarAction
    {
        /// <summary>
        /// Notifies when the popup is about to be shown
        /// </summary>
        event EventHandler ShowingPopup;

        /// <summary>
        /// Notifies when the popup has been closed
        /// </summary>
        event EventHandler PopupClosed;

        /// <summary>
        /// The action represented by this command bar item
        /// </summary>
        new IActionWithPopup Action { get; }

        /// <summary>
        /// Shows the popup
        /// </summary>
        void ShowPopup();

        /// <summary>
        /// Closes the popup
        /// </summary>
        void ClosePopup();
    }
}
