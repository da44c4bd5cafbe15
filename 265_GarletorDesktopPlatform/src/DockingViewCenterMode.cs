using System.Windows.Forms;
using Garletor.Core.Globalization;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.CommandBars;
using Garletor.Desktop.Platform.Services;

namespace Garletor.Desktop.Platform
{
    /// <summary>
    /// Defines the center mode of a docking view.
    /// </summary>
    public enum DockingViewCenterMode
    {
        /// <summary>
        /// The center area of the docking views is disabled.
        /// </summary>
        None,
        /// <summary>
        /// The view part center area has a single view part.
        /// </summary>
        SingleViewPart,
        /// <summary>
        /// The view part center area has two or more view parts, each displayed as a tab in the center area.
        /// </summary>
        TabbedViewParts,
        Tabbed,
        NoTabs,
        AlignToCenter
    }
}
