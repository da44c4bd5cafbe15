/*
 * A command bar shown as a context menu, either through the parameterless Show or at a point in
 * screen coordinates. Showing uses a CancelEventHandler, and SourceControl, the service context
 * and a condition initializer tie the menu to its surroundings.
 */
using System.Drawing;
using System.Windows.Forms;
using Garletor.MultiTerm.Desktop.Platform.Extensions;
using Garletor.MultiTerm.Desktop.Platform.Services;

namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IContextMenu : ICommandBar
    {
        event CancelEventHandler<ContextMenuShowingEventArgs> Showing;

        Control SourceControl { get; set; }

        IServiceContext ServiceContext { get; }

        IConditionInitializer ConditionInitializer { get; }

        void Show();

        void Show(Point screenPoint);
    }
}
