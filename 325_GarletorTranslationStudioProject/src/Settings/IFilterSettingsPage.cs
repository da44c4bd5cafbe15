using Garletor.Desktop.Platform.Settings;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// A settings page the program offers for file types that name it among their (non Windows Forms) settings page ids.
    /// </summary>
    public interface IFilterSettingsPage
    {
        /// <summary>
        /// The id file types name the page by.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// A reference to the page over the settings of the given file type.
        /// </summary>
        ISettingsPageReference CreateSettingsPageReference(IFileTypeDefinition fileTypeDefinition);
    }
}
