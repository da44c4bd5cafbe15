namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Interface for a plugin menu.
    /// </summary>
    public interface IPluginMenu
    {
        /// <summary>
        /// Called by the command bar framework to allow plugin implementations to fill a menu.
        /// </summary>
        /// <param name="menu">The menu to fill.</param>
        void FillMenu(IMenu menu);
    }
}
