using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform
{
    public enum DockingGroupStyle
    {
        /// <summary>
        /// The view parts are displayed as tabs.
        /// </summary>
        Tab,
        /// <summary>
        /// The view parts are split vertically.
        /// </summary>
        VerticalSplit,
        /// <summary>
        /// The view parts are split horizontally.
        /// </summary>
        HorizontalSplit,
        /// <summary>
        /// The names the docking view control uses for the styles above.
        /// </summary>
        TabbedSide = Tab,
        VerticalSide = VerticalSplit,
        HorizontalSide = HorizontalSplit,
        /// <summary>
        /// The names the editor's view parts use for the tabbed style.
        /// </summary>
        InTabGroup = Tab,
        /// <summary>
        /// The name the projects view's details part uses: a pane of its own beside the others (split, not tabbed).
        /// </summary>
        Independent = VerticalSplit,
        /// <summary>
        /// The name the files view's attributes part uses for the tabbed style.
        /// </summary>
        TabOrTile = Tab,
        /// <summary>
        /// The name the files view's task history part uses: the tab group of the parts docked on the right.
        /// </summary>
        Right = Tab,
        Normal = Tab,
        Tabbed = Tab,
        TabGroup = Tab,
        /// <summary>
        /// The view parts are stacked one above the other (split horizontally).
        /// </summary>
        Stacked = HorizontalSplit,
        /// <summary>
        /// The names the editor's term recognition window uses for its tabbed group and its parent's.
        /// </summary>
        Messages = Tab,
        Editor = Tab,
        TabControl = Tab,
        /// <summary>
        /// The name the editor's termbase viewer uses for its group (docked and minimized).
        /// </summary>
        Minimized = Tab
    }

#pragma warning disable 1591
#pragma warning restore 1591
}
