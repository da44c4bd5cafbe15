namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of the ribbon that belongs to one view or view part.
    /// </summary>
    public interface ISubRibbon : IRibbon, ISubCommandBar
    {
    }
}
