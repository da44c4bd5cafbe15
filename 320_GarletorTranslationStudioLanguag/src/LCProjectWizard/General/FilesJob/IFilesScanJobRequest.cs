/*
 * Carries a files scan job's data: a read-only list of scan entries beside settable lists of
 * project files and file type settings.
 */
using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public interface IFilesScanJobRequest
    {
        // the scanned files
        List<IScanFile> ScanFiles { get; }
        List<Model.File> Files { get; set; }
        List<Model.FileTypeSetting> FileTypeSettings { get; set; }
    }
}
