/*
 * Presents a ProjectPackageFileData as a file list entry built from its project file, passing its
 * file purpose through and deciding whether the file may be added as a work file.
 */
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Packaging.ProjectPackageCreation;

public class ProjectPackageFileListItem : FileListItem
{
    private readonly ProjectPackageFileData _fileData;

    public ProjectPackageFileListItem(ProjectPackageFileData fileData) : base(fileData.ProjectFile)
    {
        _fileData = fileData;
    }

    /// <summary>
    /// Reads and writes the wrapped data object itself, so a change here also shows on that object.
    /// </summary>
    public FilePurpose FilePurpose
    {
        get { return ProjectPackageFileData.FilePurpose; }
        set { ProjectPackageFileData.FilePurpose = value; }
    }

    /// <summary>
    /// False when there is no localizable file, when a source file already has target-language
    /// files, or when another user has it checked out.
    /// </summary>
    public virtual bool CanAddAsWorkFile
    {
        get
        {
            if (LocalizableFile == null) return false;

            if (LocalizableFile.IsSource && LocalizableFile.HasTargetLanguageFiles)
                return false;

            return !LocalizableFile.CheckedOutToAnotherUser;
        }
    }

    public ProjectPackageFileData ProjectPackageFileData => _fileData;
}
