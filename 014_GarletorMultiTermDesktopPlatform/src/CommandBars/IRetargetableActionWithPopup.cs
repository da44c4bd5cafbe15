/*
 * Narrows Handler and DefaultHandler to popup-capable handlers. Handler hides the base property
 * with new, so callers going through IRetargetableAction still see the wider type.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    public interface IRetargetableActionWithPopup : IRetargetableAction, IAction, IStaticAction, IActionWithPopup
    {
        new IRetargetableActionHandlerWithPopup Handler { get; set; }

        IRetargetableActionHandlerWithPopup DefaultHandler { get; set; }
    }
}
