using System.ComponentModel;
using System.Drawing;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Event argmuents for a context menu shown event.
    /// </summary>
    public class ContextMenuShowingEventArgs : CancelEventArgs
    {
        #region Constructors

        /// <summary>
        /// Initializes a new ContextMenuShowingEventArgs object.
        /// </summary>
        /// <param name="location">location</param>
        /// <param name="keyboard">keyboard</param>
        public ContextMenuShowingEventArgs(Point location, bool keyboard)
        {
            // Location has a public setter, so handlers may move the menu. Setting Cancel stops it
            // from being shown.
            Location = location;
            Keyboard = keyboard;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Gets/sets the location to show the context menu.
        /// </summary>
        public Point Location { get; set; }

        /// <summary>
        /// True if the context menu is being shown from a keyboard shortcut.
        /// </summary>
        public bool Keyboard { get; }
        #endregion
    }
}
