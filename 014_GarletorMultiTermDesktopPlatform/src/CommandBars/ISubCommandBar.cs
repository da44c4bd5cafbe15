/*
 * A command bar nested in a parent bar, with a flag for whether it shows there.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ISubCommandBar
    {
        bool VisibleInParent { get; set; }

        ICommandBar ParentCommandBar { get; }
    }
}
