namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	/// <summary>
	/// A view's share of a ribbon group: items added through it are shown in the parent only while the view
	/// is visible in it.
	/// </summary>
	public interface ISubRibbonGroup : IRibbonGroup, ICommandBar, ISubCommandBar
	{
	}
}
