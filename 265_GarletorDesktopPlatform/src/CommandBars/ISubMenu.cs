namespace Garletor.Desktop.Platform.CommandBars
{
    /// <summary>
    /// The part of a menu that belongs to one view or view part.
    /// </summary>
    public interface ISubMenu : IMenu, ISubCommandBar
    {
    }
}
