/*
 * None equals Default, both 5, so the two cannot be told apart at run time and a switch can list
 * only one of them.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public enum ToolBarDockedPosition
	{
		Top,
		Bottom,
		Left,
		Right,
		Floating,
		Default,
		None = Default
	}
}
