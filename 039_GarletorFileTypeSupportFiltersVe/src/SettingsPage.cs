/*
 * Connects a Settings control to its GenericVerifierSettings. Save copies the control values into
 * the settings before the base save. ResetToDefaults and Refresh run the base step first, then
 * redraw the controls from the settings.
 */
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Verifiers.GenericTagVerifier.WinUI
{
	[FileTypeSettingsPage(
		 Id = "GenericVerifier_Settings",
		 Name = "GenericVerifierSettings_Name", 
		 Description = "GenericVerifierSettings_Description", 
		 HelpTopic = "Generic_Tag_Verifier_Settings")]
	public class SettingsPage : AbstractFileTypeSettingsPage<Settings, GenericVerifierSettings>
	{
		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			Control.UpdateControl();
		}

		public override void Save()
		{
			Control.UpdateSettings();
			base.Save();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateControl();
		}
	}
}
