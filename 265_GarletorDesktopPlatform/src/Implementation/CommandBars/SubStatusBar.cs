using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    /// <summary>
    /// Adds no members of its own; all behaviour comes from SubCommandBar.
    /// </summary>
    internal class SubStatusBar : SubCommandBar, ISubStatusBar
    {
        public SubStatusBar(IStatusBar parentStatusBar, IActionService actionService)
            : base(parentStatusBar, actionService)
        {
        }
    }
}
