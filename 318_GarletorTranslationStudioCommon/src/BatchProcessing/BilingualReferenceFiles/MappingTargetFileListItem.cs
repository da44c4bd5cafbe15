/*
 * Holds a project file list item together with one language, and looks up which translatable file
 * belongs to that language.
 */
using System;
using Infragistics.Win.UltraWinGrid;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    public class MappingTargetFileListItem : FileListItem
    {
        private readonly Language _language;

        public MappingTargetFileListItem(IProjectFile file, Language language) : base(file)
        {
            _language = language;
        }

        public string MappingFileName { get; set; }

        public string MappingFullFilePath { get; set; }

        public Guid TargetTranslatableFileGuid { get; set; }

        public ITranslatableFile TranslatableFileName
        {
            get
            {
                // A source file holds its translations in TargetLanguageFiles, so that list is
                // searched instead of the file's own language.
                if (TranslatableFile.IsSource)
                {
                    // The first target file whose language equals the stored one is returned.
                    foreach (var translatableFile in TranslatableFile.TargetLanguageFiles)
                    {
                        if (translatableFile.Language.Equals(_language))
                        {
                            return translatableFile;
                        }
                    }
                }
                else
                {
                    // A file that is not a source file is returned only if it is itself in the
                    // stored language.
                    if (TranslatableFile.Language.Equals(_language))
                    {
                        return TranslatableFile;
                    }
                }
                // Null means no file in the stored language was found.
                return null;
            }
        }
    }
}
