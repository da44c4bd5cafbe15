using System.Windows.Forms;
using Garletor.Core.Settings;
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform
{
    /// <summary>
    /// Identifies the area in a docking <see cref="IView">view</see> to which a view part is docked.
    /// </summary>
    public enum DockedArea
    {
        /// <summary>
        /// The area displayed to the right of the Explorer area in a docking view.
        /// </summary>
        ContentArea = 0,
        /// <summary>
        /// The area displayed to the left of the Content area in a docking view.
        /// </summary>
        ExplorerArea = 1,
        // The same areas under the names the Windows Forms docking control uses.
        Left = ExplorerArea,
        Document = ContentArea,
        Documents = ContentArea,
        Right = ContentArea
    }

    /// <summary>
    /// Identifies the location at which a view part is docked in a docking view.
    /// </summary>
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
        // The locations under the names the terminology views use.
        DockedBottom = Bottom,
        BottomLeft = Bottom
    }

    /// <summary>
    /// Defines how view parts in a docking group are arranged.
    /// </summary>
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
        // The name the terminology views use.
        Tabbed = Tab
    }

#pragma warning disable 1591
    /// <summary>
    /// Selects which toolbar area a docked view part's toolbar is placed in. The members have no
    /// XML documentation, so warning 1591 is switched off around them and restored right after.
    /// </summary>
    public enum DockingViewPartToolBarLocation
    {
        /// <summary>
        /// The first member has the value 0, which is also the value of a field of this type that
        /// was never assigned.
        /// </summary>
        MainToolBarArea,
        /// <summary>
        /// The value 1 follows from declaration order, so adding a member above this one changes
        /// this value.
        /// </summary>
        ViewPartToolBarArea
    }
#pragma warning restore 1591
}
