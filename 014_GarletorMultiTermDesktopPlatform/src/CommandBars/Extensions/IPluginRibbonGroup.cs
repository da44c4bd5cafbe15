/*
 * Implementers fill the ribbon group that FillRibbonGroup receives.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginRibbonGroup
	{
		void FillRibbonGroup(IRibbonGroup group);
	}
}
