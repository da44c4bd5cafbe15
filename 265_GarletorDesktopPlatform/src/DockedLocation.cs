using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform
{
    public enum DockedLocation
    {
        /// <summary>
        /// Docked at the top.
        /// </summary>
        Top,
        /// <summary>
        /// Docked at the left.
        /// </summary>
        Left,
        /// <summary>
        /// Docked at the bottom.
        /// </summary>
        Bottom,
        /// <summary>
        /// Docked at the right.
        /// </summary>
        Right,
        /// <summary>
        /// Docked in the center.
        /// </summary>
        Center,
        /// <summary>
        /// Floating.
        /// </summary>
        Floating,
        /// <summary>
        /// Docked at the left, right or bottom, under the names the translation memory manager's view parts, the editor's preview window and its confirmation statistics window use.
        /// </summary>
        DockedLeft = Left,
        DockedRight = Right,
        /// <summary>
        /// Docked at the top or bottom, under the names the projects and files views' parts use.
        /// </summary>
        DockedTop = Top,
        DockedBottom = Bottom
    }
}
