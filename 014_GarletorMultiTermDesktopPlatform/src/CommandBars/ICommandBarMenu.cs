namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// A command bar item that opens a menu of actions.
    /// </summary>
    public interface ICommandBarMenu : ICommandBarActionMenu
    {
    }
}
