using Garletor.Desktop.Platform;

namespace Garletor.TranslationStudio.ProjectManagement.Settings
{
    /// <summary>
    /// Help topic ids used by the file type wizard, alongside the inherited studio constants.
    /// </summary>
    public class FileTypeHelpID : StudioConstants
    {
        // Help IDs for the create file type wizard
        public const string Create_File_Type_Wizard_File_Type_Information = "Create_File_Type_Wizard_File_Type_Information";
    }
}
