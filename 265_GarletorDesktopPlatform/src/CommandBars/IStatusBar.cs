namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The status bar; besides normal items it can hold progress bars.
    /// </summary>
    public interface IStatusBar : ICommandBar
    {
        IStatusProgressBar CreateProgressBar(string id, string name);
    }
}
