namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of the status bar that belongs to one view or view part.
    /// </summary>
    public interface ISubStatusBar : IStatusBar, ISubCommandBar
    {
    }
}
