/*
 * Describes one file to be scanned, with settable detected source and target languages and a Scan
 * call.
 */
using Garletor.Core.Globalization;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public interface IScanFile
    {
        Model.File File { get; }

        Language DetectedSourceLanguage { get; set; }
        Language DetectedTargetLanguage { get; set; }

        void Scan();
    }
}
