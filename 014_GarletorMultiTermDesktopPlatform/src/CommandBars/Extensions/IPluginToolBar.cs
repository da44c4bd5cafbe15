/*
 * Implementers fill the toolbar that FillToolBar receives.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginToolBar
	{
		void FillToolBar(IToolBar toolBar);
	}
}
