using Garletor.FileTypeSupport.Framework.Core.Settings.QuickInserts;
using Garletor.FileTypeSupport.Framework.Core.Settings;
using Garletor.FileTypeSupport.Native.Xml.FilterSettings;

namespace Garletor.FileTypeSupport.Native.Xml.WinUI
{
    /// <summary>
    /// This class represents the settings page that will oversee the Quick Tags customization
    /// </summary>
    [FileTypeSettingsPage(Id = "Xhtml_QuickInsertsSettings",
        Name = "QuickTagsSettings_Name",
        Description = "QuickTagsSettings_Description",
        HelpTopic = "QuickInsert")]
    public class XHTMLQuickInsertsOptionsPage : XmlQuickTagsSettingsPage
    {
        /// <summary>
        /// Default Constructor
        /// </summary>
        public XHTMLQuickInsertsOptionsPage()
            :base()
        {
            // The parser settings are set before any quick insert settings are created, so this
            // page works against XHTML parser defaults rather than generic XML ones.
            _parserSettings = new XHTMLParserSettings();
        }


        /// <summary>
        /// Create and Initialize a new QuickInsertsSettings object
        /// </summary>
        /// <returns>The initialized QuickInsertSettings</returns>
        protected override QuickInsertsSettings CreateAndInitializeSettings()
        {
            // The XHTML subclass supplies the default quick inserts used when no stored
            // configuration is available.
            XHTMLQuickInsertsSettings quickInsertsettings = new XHTMLQuickInsertsSettings();
            if (SettingsBundle != null && FileTypeConfigurationId != null)
            {
                // This is skipped when the bundle or configuration Id is null, and the XHTML
                // defaults are returned as they are.
                quickInsertsettings.PopulateFromSettingsBundle(SettingsBundle, FileTypeConfigurationId);
            }
            return quickInsertsettings;
        }

    }
}
