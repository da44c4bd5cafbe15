/*
 * Implements IProjectConversion by forwarding each call, with its arguments unchanged, to the
 * static SettingsConverter or CustomGarletorFileTypeConverter and returning their result as is.
 * The instance holds no state, so one object can serve any number of calls.
 */
using System.Xml.Linq;
using Garletor.Core.Settings;
using Garletor.ProjectApi.Implementation.Migration;

namespace Garletor.ProjectApi.ProjectConversion
{
    /// <summary>
    /// The settings and file type conversion that the project API's project converter reads 2009 projects
    /// with (it can't reference this assembly, which is built above it).
    /// </summary>
    public class ProjectFileConversion : IProjectConversion
    {
        /// <summary>
        /// The two settings methods return nothing; the bundle passed in is the only thing
        /// SettingsConverter receives.
        /// </summary>
        public void Convert2009Sp3To2011(ISettingsBundle settingsBundle)
        {
            SettingsConverter.Convert2009Sp3To2011(settingsBundle);
        }

        public void ConvertHtml2009Sp3To2011(ISettingsBundle settingsBundle, string htmlFileTypePath)
        {
            SettingsConverter.ConvertHtml2009Sp3To2011(settingsBundle, htmlFileTypePath);
        }

        /// <summary>
        /// The file type methods from here on go to CustomGarletorFileTypeConverter; the ones that
        /// take an XDocument receive the parsed document, while GetFileTypeDefinitionId takes only
        /// a path.
        /// </summary>
        public string GetFileTypeDefinitionId(string fileTypeFilePath)
        {
            return CustomGarletorFileTypeConverter.GetFileTypeDefinitionId(fileTypeFilePath);
        }

        public bool GetFileTypeEnabledState(XDocument fileTypeDocument)
        {
            return CustomGarletorFileTypeConverter.GetFileTypeEnabledState(fileTypeDocument);
        }

        public bool IsCustomGarletorFileType(XDocument fileTypeDocument)
        {
            return CustomGarletorFileTypeConverter.IsCustomGarletorFileType(fileTypeDocument);
        }

        public bool IsCustomGarletorFileTypeConvertible(XDocument fileTypeDocument)
        {
            return CustomGarletorFileTypeConverter.IsCustomGarletorFileTypeConvertible(fileTypeDocument);
        }

        public FileTypeManagerConfigurationItem ConvertCustomGarletorFileType(XDocument fileTypeDocument, ISettingsBundle settingsBundle)
        {
            return CustomGarletorFileTypeConverter.ConvertCustomGarletorFileType(fileTypeDocument, settingsBundle);
        }
    }
}
