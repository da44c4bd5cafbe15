namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A view's share of the ribbon's quick access toolbar: items added through it are shown in the parent only while the view
	/// is visible in it.
	/// </summary>
	public interface ISubQuickAccessToolbar : IRibbonQuickAccessToolbar, ICommandBar, ISubCommandBar
	{
	}
}
