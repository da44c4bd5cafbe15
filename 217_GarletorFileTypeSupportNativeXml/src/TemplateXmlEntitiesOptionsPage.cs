/*
 * Supplies the entity settings object for an entity options page bound to the template XML file
 * type.
 */
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// Options page showing <see cref="TemplateXmlEntitySettings"/> settings.
    /// </summary>
    [FileTypeSettingsPage(Id = "TemplateXml_EntitySettings",
        Name = "XmlEntitySettings_Name",
        Description = "XmlEntitySettings_Description",
        HelpTopic = "Entity_conversion_entity_sets")]
    public class TemplateXmlEntitiesOptionsPage : EntitiesOptionsPage
    {
        protected override EntitySettings CreateAndInitializeSettings()
        {
            TemplateXmlEntitySettings settings = new TemplateXmlEntitySettings();
            // Populating needs both a bundle and a configuration id; if either is null, the
            // settings are returned just as constructed, without reading any stored values.
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                settings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return settings;
        }
    }
}
