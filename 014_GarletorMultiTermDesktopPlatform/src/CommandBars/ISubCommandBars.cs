/*
 * A set of command bars nested in a parent set, with a flag for showing it there.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface ISubCommandBars : ICommandBars, ISuspendUpdate
    {
        bool VisibleInParent { get; set; }
    }
}
