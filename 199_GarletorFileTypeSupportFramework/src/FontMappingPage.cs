using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;

namespace Garletor.FileTypeSupport.Framework.AdministrationUI
{	
	/// <summary>
	/// A settings page allowing the configuration of character mappings.
	/// </summary>
	[FileTypeSettingsPage(Id = "FontMapping_Settings", 
						  Name = "FontMappingSettingsPage_Name", 
						  Description = "FontMappingSettingsPage_Description", 
		HelpTopic = "Font_Mapping"
						  )]
	public class FontMappingPage : AbstractFileTypeSettingsPage<FontMappingControl, FontMappingSettings>
	{
		/// <summary>
		/// Resets all custom character mappings to the default values
		/// </summary>
		public override void ResetToDefaults()
		{
			// The base reset runs first so that UpdateControl redraws from the restored defaults
			// rather than the previous settings.
			base.ResetToDefaults();
			Control.UpdateControl();
		}

		/// <summary>
		/// Refreshes the view, by updating the control
		/// </summary>
		public override void Refresh()
		{
			// The base refresh runs first so that UpdateControl reads the refreshed settings.
			base.Refresh();
			Control.UpdateControl();
		}
	} 
}
