using Garletor.Desktop.Platform.CommandBars;

namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// Interface to be implemented by plug-ins adding tool bar functionality.
	/// </summary>
	public interface IPluginToolBar
	{
		/// <summary>
		/// Fill a tool bar.
		/// </summary>
		/// <param name="toolBar">An object reference to an implementation of <see cref="IToolBar"/> from the host/container.</param>
		void FillToolBar(IToolBar toolBar);
	}
}
