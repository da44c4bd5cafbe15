namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A view's share of a menu: items added through it are shown in the parent only while the view
	/// is visible in it.
	/// </summary>
	public interface ISubMenu : IMenu, ICommandBar, ISubCommandBar
	{
	}
}
