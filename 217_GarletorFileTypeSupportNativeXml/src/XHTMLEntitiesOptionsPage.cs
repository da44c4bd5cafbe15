/*
 * Supplies an entity conversion options page for XHTML by reusing the entity options page and
 * overriding only how its settings object is built: an XHTMLEntitySettings instance, filled from
 * the settings bundle when both bundle and configuration id are present.
 */
using System.Windows.Forms;

using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Filters.Common.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// The Id is XHTML-specific, while Name and Description reuse the XML entity page's resource
    /// keys.
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_EntitySettings",
        Name = "XmlEntitySettings_Name",
        Description = "XmlEntitySettings_Description",
        HelpTopic = "Entity_conversion_entity_sets")]
    public class XHTMLEntitiesOptionsPage : EntitiesOptionsPage
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public XHTMLEntitiesOptionsPage()
            :base()
        {      
        }

        /// <summary>
        /// Initialze and create the filter settings
        /// </summary>
        protected override EntitySettings CreateAndInitializeSettings()
        {         
            // Create Settings
            XHTMLEntitySettings defaultSettings = new XHTMLEntitySettings();

            // Populate settings file
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // Skipped when either the bundle or the configuration id is null, leaving the
                // freshly constructed defaults in place.
                defaultSettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
                                
            // Returned through the EntitySettings base type, so the inherited page works with it
            // without knowing the XHTML subtype.
            return defaultSettings;
        }        
    }
}
