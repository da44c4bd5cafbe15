/*
 * Wraps the shared status bar for a sub set of command bars and forwards progress bar creation to
 * it.
 */
using Garletor.MultiTerm.Desktop.Platform.CommandBars;

namespace Garletor.MultiTerm.Desktop.Platform.Implementation.CommandBars
{
    using CommandBars = Garletor.MultiTerm.Desktop.Platform.CommandBars;

    internal class SubStatusBar : SubCommandBar, CommandBars.ISubStatusBar
    {
        public SubStatusBar(CommandBars.IStatusBar parentStatusBar)
            : base(parentStatusBar)
        {
        }

        public CommandBars.IStatusBar ParentStatusBar
        {
            get { return (CommandBars.IStatusBar)ParentCommandBar; }
        }

        #region IStatusBar Members

        public CommandBars.IStatusProgressBar CreateProgressBar(string id, string name)
        {
            // The progress bar belongs to the shared status bar and is returned unwrapped.
            return ParentStatusBar.CreateProgressBar(id, name);
        }

        #endregion
    }
}
