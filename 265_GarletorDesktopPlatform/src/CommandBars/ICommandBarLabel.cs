using System;
using System.Drawing;

namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// A label within a command bar
    /// </summary>
    public interface ICommandBarLabel : ICommandBarItem
    {
        /// <summary>
        /// The text in the label
        /// </summary>
        string Text { get; set; }

        /// <summary>
        /// The text tool top in the label
        /// </summary>
        string ToolTipText { get; set; }

        /// <summary>
        /// The icon inside the label
        /// </summary>
        Icon Icon { get; set; }

        /// <summary>
        /// Occurs when the user clicks on the command bar button
        /// </summary>
        event EventHandler Click;

        /// <summary>
        /// Occurs when the user double clicks on the command bar button
        /// </summary>
        event EventHandler DoubleClick;

        /// <summary>
        /// The way that the command bar label item is sized
        /// </summary>
        CommandBarLabelSizingMode SizingMode { get; set; }

        /// <summary>
        /// The width in pixels of the label. This property only applies when SizingMode property has been set to Fixed
        /// In all other cases it's ignored
        /// </summary>
        int Width { get; set; }
    }
}
