namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of a ribbon group that belongs to one view or view part.
    /// </summary>
    public interface ISubRibbonGroup : IRibbonGroup, ISubCommandBar
    {
    }
}
