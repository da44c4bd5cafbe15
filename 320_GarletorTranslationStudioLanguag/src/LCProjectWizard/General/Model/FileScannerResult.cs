/*
 * Carries the result of processing a batch of files: the files that were added or rejected, the
 * language changes the project may need, the scan objects, and messages as title and text pairs.
 * Only Messages is created by the constructor; every other list stays null until it is assigned.
 */
using System;
using System.Collections.Generic;
using Garletor.Core.Globalization;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.FilesJob;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.General.Model
{
    public class FileScannerResult
    {
        public FileScannerResult()
        {
            Messages = new List<Tuple<string, string>>();
        }

        public List<Model.File> AddedFiles { get; set; }

        public List<Model.File> RejectedFiles { get; set; }

        public List<Language> UpdatedTargetLanguages { get; set; }

        public Language UpdatedSourceLanguage { get; set; }

        public bool RequiresLanguageUpdates { get; set; }

        public List<FilesJob.IScanFile> ScanFiles { get; set; } 

        /// <summary>
        /// Each tuple is a dialog title followed by the message text.
        /// </summary>
        public List<Tuple<string, string>> Messages { get; set; }
    }
}
