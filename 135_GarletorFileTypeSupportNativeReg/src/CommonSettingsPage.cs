/*
 * Settings page for the common regex settings, pairing CommonSettingsControl with CommonSettings.
 * Both overrides let the base class reset or reload the settings first, then push them into the
 * control with UpdateControl.
 */
using Garletor.Core.Settings;
using Garletor.Core.Globalization;

using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.RegEx;
using Garletor.FileTypeSupport.Native.RegEx.WinUI;

namespace Garletor.FileTypeSupport.Native.RegEx.WinUI
{
	[FileTypeSettingsPage(Id = "Regex_CommonSettings", Name= "CommonSettings_Name", Description = "CommonSettings_Description", HelpTopic="RegEx_Other_Settings")]
	public class CommonSettingsPage: AbstractFileTypeSettingsPage<CommonSettingsControl,CommonSettings>
	{
		public override void ResetToDefaults() 
		{
			base.ResetToDefaults ();
			// This runs after the base reset so that the control shows the restored defaults.
			Control.UpdateControl ();
		}
		public override void Refresh()
		{
			base.Refresh();
			//must reiterate this since Control.Settings is rebinded from the new Settings object
			Control.UpdateControl();
		}
   }	
}
