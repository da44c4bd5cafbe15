using System.Windows.Forms;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Filters.Xml.TorbeTra.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.TorbeTra.WinUI
{
	/// <summary>
	/// Class that represents the options page for Enitites editing for the TorbeTra filter
	/// </summary>
    [FileTypeSettingsPage(Id = "TorbeTra_EntitySettings", Name = "EntitySettings_Name", Description = "EntitySettings_Description", HelpTopic = "Entity_conversion_entity_sets")]
	public class TorbeTraEntitiesOptionsPage : EntitiesOptionsPage
	{
		/// <summary>
		///	Creates the settings object that the page contains
		/// </summary>
		protected override EntitySettings CreateAndInitializeSettings()
		{
			// The TorbeTra entity settings subclass is returned through the base EntitySettings type
			// so the shared entities page can edit it.
			var settings = new TorbeTraEntitySettings();
			// Only makes sense to initialize settings from bundle if we have both the
			// bundle *and* a valid FileTypeComponentId. Otherwise we'll just initialize
			// the settings to a default configuration.
			if (SettingsBundle != null && FileTypeConfigurationId != null)
			{
				// Saved values overwrite the defaults only for this configuration id; anything the
				// bundle lacks keeps its default.
				settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
			}
			// Without a bundle or id this is a default-only object.
			return settings;
		}
	}
}
