/*
 * Implementers fill the ribbon tab that FillRibbonTab receives.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginRibbonTab
	{
		void FillRibbonTab(IRibbonTab tab);
	}
}
