/*
 * Registers the common-settings control as a settings page, and after the base class resets or
 * refreshes its settings, redraws the control from them.
 */
using Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Filters.Bilingual.FrameMaker.WinUI
{
	[FileTypeSettingsPage(Id = "BilingualFrameMakerCommonSettings",
		Name = "FrameMakerCommonSettingsPage_Name",
		Description = "FrameMakerCommonSettingsPage_Description")]
	public class CommonSettingsPage : AbstractFileTypeSettingsPage<CommonSettingsControl, CommonSettings>
	{
		public override void ResetToDefaults()
		{
			base.ResetToDefaults();
			// The base call replaces the values, and UpdateUi pushes them into the controls.
			Control.UpdateUi();
		}

		public override void Refresh()
		{
			base.Refresh();
			Control.UpdateUi();
		}
	}
}
