/*
 * Settings page for the ODP filter that pairs OdpSettingsControl with OdfSettings; each override
 * first lets the base class act, then updates the control.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Odf.WinUI
{
	[FileTypeSettingsPage(
		Id = "OdpSettings",
		Name = "OdpSettings",
		Description = "OdpSettings_Description",
		HelpTopic = "Odp_filter_settings"
		)]
	public class OdpSettingsPage : AbstractFileTypeSettingsPage<OdpSettingsControl, Garletor.FileTypeSupport.Filters.Odf.Settings.OdfSettings>
	{
		#region Overrides of AbstractFileTypeSettingsPage

		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			this.Control.UpdateControl();

		}

		public override void Refresh()
		{
			base.Refresh();
			// Updating only after base.Refresh means the control shows the state that refresh
			// produced.
			this.Control.UpdateControl();

		}

		#endregion
	}
}
