/*
 * Groups two get-only providers: project operations and file upload.
 */
namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders
{
    public interface ILCSaveDataProviders
    {
        IProjectProvider ProjectProvider { get; }

        IFileManagementProvider FileManagementProvider { get; }
    }
}
