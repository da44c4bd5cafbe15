using System.Windows.Forms;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Defines the style of an action.
    /// </summary>
    /// <remarks>
    /// The <see cref="ActionStyle"/> enumeration is used by the <see cref="IAction"/> property, <see cref="Style"/>.
    /// </remarks>
    public enum ActionStyle
    {
        /// <summary>
        /// A push-button-style action, for example a normal toolbar button.
        /// </summary>
        PushButton = 0,
        /// <summary>
        /// A toggle button, that bi-directionally performs the same function, 
        /// for example maximize or restore the window.
        /// </summary>
        ToggleButton,
        /// <summary>
        /// A checked-button, that only indicates whether a state is toggled on or off, 
        /// for example a toggle fullscreen checkbox.
        /// </summary>
        ToggleButtonWithIcon,
        /// <summary>
        /// A drop-down menu whose button shows the image and text of its current entry.
        /// </summary>
        ImageAndText,
        // The same styles under the names the program's actions use.
        Check = ToggleButton,
        Toggle = ToggleButton,
        ToolbarToggle = ToggleButtonWithIcon
    }
}
