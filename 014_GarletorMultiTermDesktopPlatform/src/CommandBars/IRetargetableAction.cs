/*
 * An action that runs through a replaceable handler, with a default handler and a flag for staying
 * visible when no handler is set.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRetargetableAction : IAction, IStaticAction
    {
        IRetargetableActionHandler Handler { get; set; }

        IRetargetableActionHandler DefaultHandler { get; set; }

        bool VisibleWithoutHandler { get; set; }
    }
}
