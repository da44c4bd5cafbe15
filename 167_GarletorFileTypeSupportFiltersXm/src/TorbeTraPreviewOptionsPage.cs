using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// The <see cref="FileTypeSettingsPage"/> for the TorbeTra filter preview settings.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_PreviewSettings", Name = "PreviewSettings_Name", Description = "PreviewSettings_Description", HelpTopic = "Generic_XML_Preview_Options")]
	public class TorbeTraPreviewOptionsPage : AbstractFileTypeSettingsPage<TorbeTraPreviewControl, TorbeTraPreviewSettings>
	{
		/// <summary>
		/// Reset all user interface controls to their respective default settings.
		/// </summary>
		public override void ResetToDefaults()
		{
			// The base reset runs first so the control then redraws from the restored default
			// values.
			base.ResetToDefaults();
			// Without this call the control would keep showing the values from before the reset.
			Control.UpdateUI();
		}

		/// <summary>
		/// Update user interface to the current settings.
		/// </summary>
		public override void Refresh()
		{
			// The settings are reloaded before the control is updated, so the UI reflects the
			// current values.
			base.Refresh();
			Control.UpdateUI();
		}

		/// <summary>
		/// Update the settings with the user edits in the user interface.
		/// </summary>
		public override void Save()
		{
			// Saving needs nothing beyond the base behaviour; the control is not redrawn after
			// saving.
			base.Save();
		}
	}
}
