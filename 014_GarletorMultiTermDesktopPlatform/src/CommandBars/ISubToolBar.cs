/*
 * A nested toolbar whose ParentCommandBar is narrowed by new from ICommandBar to IToolBar.
 */
namespace Garletor.MultiTerm.Desktop.Platform.CommandBars
{
	public interface ISubToolBar : IToolBar, ICommandBar, ISubCommandBar
	{
		new IToolBar ParentCommandBar { get; }
	}
}
