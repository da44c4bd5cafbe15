/*
 * Detects the source and target language of one project file through the file type manager's
 * best-matching file type definition. The detected values are stored for later comparison with the
 * project's languages. If no definition matches, both languages keep their earlier values, which
 * are null on a new instance.
 */
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.FileTypeSupport.Framework;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob
{
    public class ScanFile : IScanFile
    {
        private readonly IFileTypeManager _fileTypeManager;

        public ScanFile(IFileTypeManager fileTypeManager, Model.File file)
        {
            _fileTypeManager = fileTypeManager;
            File = file;
        }

        public Model.File File { get; }

        public Language DetectedSourceLanguage { get; set; }

        public Language DetectedTargetLanguage { get; set; }

        public void Scan()
        {
            var ScanMessages = new List<MessageEventArgs>();

            // The callback collects the messages that the manager raises during detection into a
            // local list.
            var result = _fileTypeManager.GetBestMatchingFileTypeDefinition(File.FilePath, (source, e) => { ScanMessages.Add(e); });

            if (result != null)
            {
                var info = result.Second;

                // Takes the First member of each detected language pair from the second part of
                // the match result.
                DetectedSourceLanguage = info.DetectedSourceLanguage.First;
                DetectedTargetLanguage = info.DetectedTargetLanguage.First;
            }
        }
    }
}
