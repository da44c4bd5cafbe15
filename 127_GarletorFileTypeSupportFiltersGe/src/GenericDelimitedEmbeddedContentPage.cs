using Garletor.FileTypeSupport.Filters.Processors;
using Garletor.FileTypeSupport.Filters.Processors.WinUI.SimplifiedEmbeddedContentSettingsPage;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.Core.Globalization;

namespace Garletor.FileTypeSupport.Filters.GenericDelimited.WinUI
{
	[FileTypeSettingsPage(Id = "GenericDelimited_RegexEmbeddedContentSettings", Name = "RegexEmbeddedContentSettings_Name", Description = "RegexEmbeddedContentSettings_Description")]
	class GenericDelimitedEmbeddedContentPage : SimplifiedEmbeddedContentSettingsPage
	{
		#region FileTypeSettingsPageBase implementation
		/// <summary>
		/// Creates and initializes a new settings type-specific settings object that will back this configuration page, 
		/// using the current settings from the <see cref="FileTypeSettingsPageBase.SettingsBundle"/>.
		/// </summary>
		/// <returns>A settings type-specific settings object that can be used to read from and manipulate settings for this configuration page.</returns>
		protected override EmbeddedContentRegexSettings CreateAndInitializeSettings()
		{
			// A concrete delimited-text subclass is built, while callers see only the base
			// settings type.
			GenericDelimitedEmbeddedContentRegexSettings settings = new GenericDelimitedEmbeddedContentRegexSettings();

			// With no bundle present, the settings keep the defaults set by their constructor.
			if (SettingsBundle != null)
			{
				// Reads the saved values stored under this file type's configuration id, so
				// several delimited file types sharing one bundle each keep their own embedded
				// content rules.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}

			return settings;
		}
		#endregion
}
}
