namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of a ribbon tab that belongs to one view or view part.
    /// </summary>
    public interface ISubRibbonTab : IRibbonTab, ISubCommandBar
    {
    }
}
