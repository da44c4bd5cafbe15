/*
 * Wraps a status bar as a sub command bar and forwards progress bar creation to it, so progress
 * bars made here belong to the parent status bar.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubStatusBar : SubCommandBar, ISubStatusBar
    {
        private readonly IStatusBar _parentStatusBar;

        public SubStatusBar(IStatusBar parentStatusBar, IActionService actionService)
            : base(parentStatusBar, actionService)
        {
            _parentStatusBar = parentStatusBar;
        }

        public IStatusProgressBar CreateProgressBar(string id, string name)
        {
            return _parentStatusBar.CreateProgressBar(id, name);
        }
    }
}
