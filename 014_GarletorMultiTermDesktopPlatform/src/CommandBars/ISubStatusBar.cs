namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A view's share of the status bar: items added through it are shown in the parent only while the view
	/// is visible in it.
	/// </summary>
	public interface ISubStatusBar : IStatusBar, ICommandBar, ISubCommandBar
	{
	}
}
