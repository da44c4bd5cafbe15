/*
 * Supplies the popup control for a container, with a separate OnShow call alongside it.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars.Extensions
{
	public interface IPluginPopupControlContainer
	{
		IPopupControl GetControl();

		void OnShow();
	}
}
