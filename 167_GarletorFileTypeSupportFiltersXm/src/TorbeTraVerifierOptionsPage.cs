using System.Windows.Forms;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	///		Custom Options page for TorbeTra Verrifier settings.
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_VerifierSettings", Name = "VerifierSettings_Name", Description = "VerifierSettings_Description", HelpTopic = "XML_validation")]
	public class TorbeTraVerifierOptionsPage : VerifierOptionsPage
	{
		/// <summary>
		/// Creates and initializes a <see cref="TorbeTraVerificationSettings"/> object.
		/// </summary>
		/// <returns></returns>
		protected override VerificationSettings CreateAndInitializeSettings()
		{
			// The TorbeTra verification subclass supplies the default validation options for this
			// file type.
			var settings = new TorbeTraVerificationSettings();
			// Only makes sense to initialize settings from bundle if we have both a valid 
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize 
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Saved validation values are applied only when both the bundle and the id are
				// present; otherwise the defaults stay.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Returned as the base VerificationSettings so the shared verifier page can edit it.
			return settings;
		}
	}
}
