using System.Xml.Linq;
using Garletor.Core.Settings;

namespace Garletor.ProjectApi.Implementation.Migration
{
    /// <summary>
    /// The conversion of a 2009 project's settings and file types (the project conversion, which is built
    /// above this assembly and implements this); the program hands it to <see cref="ProjectConverter.Conversion"/>.
    /// </summary>
    public interface IProjectConversion
    {
        void Convert2009Sp3To2011(ISettingsBundle settingsBundle);

        void ConvertHtml2009Sp3To2011(ISettingsBundle settingsBundle, string htmlFileTypePath);

        string GetFileTypeDefinitionId(string fileTypeFilePath);

        bool GetFileTypeEnabledState(XDocument fileTypeDocument);

        bool IsCustomGarletorFileType(XDocument fileTypeDocument);

        bool IsCustomGarletorFileTypeConvertible(XDocument fileTypeDocument);

        FileTypeManagerConfigurationItem ConvertCustomGarletorFileType(XDocument fileTypeDocument, ISettingsBundle settingsBundle);
    }
}
