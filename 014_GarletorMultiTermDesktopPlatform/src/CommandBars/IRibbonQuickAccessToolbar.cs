namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The ribbon's quick access toolbar.
    /// </summary>
    public interface IRibbonQuickAccessToolbar : ICommandBar, ICommandBarItem, IRibbonCustomizationItem
    {
    }
}
