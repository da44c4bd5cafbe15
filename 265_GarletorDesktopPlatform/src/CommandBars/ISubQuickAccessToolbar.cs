namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of the ribbon's quick access toolbar that belongs to one view or view part.
    /// </summary>
    public interface ISubQuickAccessToolbar : IRibbonQuickAccessToolbar, ISubCommandBar
    {
    }
}
