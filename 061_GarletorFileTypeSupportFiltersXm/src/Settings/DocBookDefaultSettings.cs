using Garletor.Core.Settings;
using Garletor.FileTypeSupport.Filters.Xml.Settings;

namespace Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings
{
    /// <summary>
    /// This class defines the default settings for DocBook file type.
    /// </summary>
    /// <seealso cref="SettingsHelper"/>
    public class DocBookDefaultSettings
    {
        /// <summary>
        /// Allows you to load the default settings bundle.
        /// </summary>
        /// <param name="fileTypeConfigurationId">The configuration id of the file type.</param>
        /// <returns>
        /// The <see cref="ISettingsBundle"/>, or null if the configuration id does not match any file type that is
        /// supported by this class.
        /// </returns>
        public ISettingsBundle GetDefaultSettingsBundle(string fileTypeConfigurationId)
        {
            // Only the DocBook definition id yields a bundle, loaded from an XML resource embedded
            // in this assembly; any other id, null included, returns null.
            return fileTypeConfigurationId == DocBookConstants.FileTypeDefinitionId ? SettingsHelper.GetDefaultSettingsBundle(System.Reflection.Assembly.GetExecutingAssembly(), "Garletor.FileTypeSupport.Filters.Xml.DocBook.Settings.DocBookDefaultSettings.xml") : null;
        }
    }
}
