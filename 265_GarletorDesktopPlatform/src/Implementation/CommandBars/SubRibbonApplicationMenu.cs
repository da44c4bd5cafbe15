using Garletor.Desktop.Platform.CommandBars;
using Garletor.Platform.Interfaces.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// The application menu as seen through a section, with no behavior of its own beyond
    /// SubCommandBar.
    /// </summary>
    internal class SubRibbonApplicationMenu : SubCommandBar, ISubApplicationMenu
    {
        public SubRibbonApplicationMenu(IRibbonApplicationMenu parentApplicationMenu, IActionService actionService)
            : base(parentApplicationMenu, actionService)
        {
        }
    }
}
