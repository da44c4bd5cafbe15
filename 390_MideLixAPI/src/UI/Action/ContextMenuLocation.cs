namespace MideLix.API.UI.Action
{
    /// <summary>
    /// Places an action on one or more of the host's context menus.
    /// </summary>
    public class ContextMenuLocation : IActionLocation
    {
        public ActionLocationTargets ContextMenuId { get; set; }
    }
}
