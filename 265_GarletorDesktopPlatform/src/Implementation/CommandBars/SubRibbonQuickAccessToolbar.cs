/*
 * Gives a parent command bar the quick access toolbar sub interface, adding no members beyond what
 * the base class supplies.
 */
using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.Implementation.CommandBars
{
    internal class SubRibbonQuickAccessToolbar : SubCommandBar, ISubQuickAccessToolbar
    {
        public SubRibbonQuickAccessToolbar(ICommandBar parentCommandBar, IActionService actionService)
            : base(parentCommandBar, actionService)
        {
        }
    }
}
