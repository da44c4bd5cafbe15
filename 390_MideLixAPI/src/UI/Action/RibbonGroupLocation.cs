namespace MideLix.API.UI.Action
{
    /// <summary>
    /// Places an action in a ribbon group that a plug-in added.
    /// </summary>
    public class RibbonGroupLocation : IActionLocation
    {
        public string RibbonGroupId { get; set; }
    }
}
