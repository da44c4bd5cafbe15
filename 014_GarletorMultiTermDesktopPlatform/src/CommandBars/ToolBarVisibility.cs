/*
 * Visible is value 0, so an unset ToolBarVisibility reads as Visible, not Default.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public enum ToolBarVisibility
	{
		Visible,
		Hidden,
		Default
	}
}
