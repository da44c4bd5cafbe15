namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A dynamic action (made by its plug-in at run time) that opens a popup control.
	/// </summary>
	public interface IDynamicActionWithPopup : IDynamicAction, IActionWithPopup
	{
	}
}
