/*
 * Implementers add their items to the menu passed to FillMenu.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginMenu
	{
		void FillMenu(IMenu menu);
	}
}
