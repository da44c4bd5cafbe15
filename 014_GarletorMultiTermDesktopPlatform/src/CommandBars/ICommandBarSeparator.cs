namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// A separator between command bar items.
    /// </summary>
    public interface ICommandBarSeparator : ICommandBarItem
    {
    }
}
