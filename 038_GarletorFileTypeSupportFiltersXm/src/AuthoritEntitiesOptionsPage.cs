/*
 * Supplies the Authorit file type's entity settings page: when the inherited page asks for its
 * settings object, the override builds an AuthoritEntitySettings and fills it from the settings
 * bundle for the current configuration id.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.WinUI;

namespace Garletor.FileTypeSupport.Filters.Xml.Authorit.WinUI
{
    [FileTypeSettingsPage(Id = "AuthorIt_EntitySettings",
        Name = "EntitySettings_Name",
        Description = "EntitySettings_Description",
        HelpTopic = "Entity_conversion_entity_sets")]
    public class AuthoritEntitiesOptionsPage : EntitiesOptionsPage
    {
        protected override EntitySettings CreateAndInitializeSettings()
        {
            var entitySettings = new AuthoritEntitySettings();

            // if there are existing settings in the bundle, populate the new settings from it
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                entitySettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }

            // If the bundle or the id is null, the object comes back unpopulated, holding only its
            // constructor values.
            return entitySettings;
        }
    }
}
