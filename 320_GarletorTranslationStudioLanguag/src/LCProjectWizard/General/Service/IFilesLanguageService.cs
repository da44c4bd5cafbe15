/*
 * Declares the wizard's file language handling: processing files against the project source and
 * target languages and the file type settings, removing files, and checking for mismatched
 * languages.
 */
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

using System.Collections.Generic;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Service
{
    public interface IFilesLanguageService
    {
        /// <summary>
        /// filesState is a flags value, so one call can report both newly added and existing files.
        /// </summary>
        FileScannerResult ProcessFiles(List<Model.File> files, FilesState filesState, Language projectSourceLanguage, List<Language> projectTargetLanguages, List<FileTypeSetting> fileTypeSettings);
        void RemoveFiles(List<Model.File> files);
        /// <summary>
        /// Returns a bool and also hands back a FileScannerResult through the out parameter.
        /// </summary>
        bool CheckForMissmatchedLanguages(Language projectSourceLanguage, List<Language> projectTargetLanguages, out FileScannerResult fileScannerResult);
    }
}
