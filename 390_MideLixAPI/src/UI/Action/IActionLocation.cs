namespace MideLix.API.UI.Action
{
    /// <summary>
    /// Where a plug-in's action is shown.
    /// </summary>
    public interface IActionLocation
    {
    }
}
