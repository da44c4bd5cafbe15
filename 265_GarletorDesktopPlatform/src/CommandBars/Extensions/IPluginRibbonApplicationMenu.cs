namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// Allows implementors to dynamically fill in the ribbon application menu.
    /// </summary>
    public interface IPluginRibbonApplicationMenu
    {
        /// <summary>
        /// Fill in the ribbon application menu with plugin-defined components.
        /// </summary>
        void FillRibbonApplicationMenu(IRibbonApplicationMenu menu);
    }
}
