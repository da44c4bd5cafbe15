/*
 * Names the two drop-down styles a command bar combo box can take.
 */
namespace Garletor.Desktop.Platform.CommandBars
{
	public enum CommandBarComboBoxDropDownStyle
	{
		DropDown,
		DropDownList
	}
}
