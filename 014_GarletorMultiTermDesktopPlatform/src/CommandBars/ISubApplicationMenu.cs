namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A view's share of the ribbon's application menu: items added through it are shown in the parent only while the view
	/// is visible in it.
	/// </summary>
	public interface ISubApplicationMenu : IRibbonApplicationMenu, ICommandBar, ISubCommandBar
	{
	}
}
