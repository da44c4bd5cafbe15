/*
 * Implementers fill the ribbon application menu that FillRibbonApplicationMenu receives.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
    public interface IPluginRibbonApplicationMenu
    {
        void FillRibbonApplicationMenu(IRibbonApplicationMenu menu);
    }
}
