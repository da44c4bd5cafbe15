namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of the ribbon's application menu that belongs to one view or view part.
    /// </summary>
    public interface ISubApplicationMenu : IRibbonApplicationMenu, ISubCommandBar
    {
    }
}
