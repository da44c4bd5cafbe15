namespace Garletor.Platform.Interfaces.CommandBars
{
    /// <summary>
    /// Marks a place where an action is shown: a ribbon group, a menu, a toolbar and the like.
    /// </summary>
    public interface IActionLocation
    {
    }
}
