namespace Garletor.Desktop.Platform.CommandBars.Extensions
{
	/// <summary>
	/// The <see cref="IPluginPopupControlContainer"/> the PluginPopupControlContainerAttribute must be implemented on a class.
	/// </summary>
	public interface IPluginPopupControlContainer
	{
		/// <summary>
		/// Called by the command bar framework to request a popup control.
		/// </summary>
		/// <returns>The popup control.</returns>
		IPopupControl GetControl();

		/// <summary>
		/// Called by the command bar framework when the popup control is about to show
		/// and allows the opportunity to perform any last minute adjustments / checks.
		/// </summary>
		void OnShow();
	}
}
