namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// Narrows Handler and DefaultHandler to popup-capable handlers so the action's popup can come
    /// from the current target.
    /// </summary>
    public interface IRetargetableActionWithPopup : IRetargetableAction, IActionWithPopup
    {
        /// <summary>
        /// Sets up and/or executes the Handler, or shows a popup window,
        /// if the Handler is null. 
        /// </summary>
        /// <param name="handler"></param>
        IRetargetableActionHandlerWithPopup Handler { get; set; }

        /// <summary>
        /// Sets up and/or executes the Handler and is used when there is
        /// no Handler set on the current action
        /// 
        /// Set DefaultHandler to null to remove it as the default handler
        /// </summary>
        /// <param name="defaultHandler"></param>
        IRetargetableActionHandlerWithPopup DefaultHandler { get; set; }
    }
}
