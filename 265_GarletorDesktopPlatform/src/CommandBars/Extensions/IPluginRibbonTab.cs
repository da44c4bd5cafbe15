using Garletor.Desktop.Platform.CommandBars.Extensions;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
    /// <summary>
    /// The <see cref="IPluginRibbonTab"/> In order to create a plugin ribbon tab they <see cref="IDynamicProvider"/>
    /// and the <see cref="PluginRibbonTabAttribute"/> must be implemented on a class.
    /// </summary>
    public interface IPluginRibbonTab
    {
        /// <summary>
        /// Called by the command bar framework to allow plugin implementations to fill a ribbon tab.
        /// </summary>
        /// <param name="tab">The ribbon tab to fill.</param>
        void FillRibbonTab(IRibbonTab tab);
    }
}
