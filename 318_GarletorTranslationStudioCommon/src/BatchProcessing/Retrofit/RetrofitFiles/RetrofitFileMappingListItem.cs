/*
 * Defines one row of the retrofit mapping list and the factory that creates rows for a chosen
 * target language. Each row keeps that language so it can resolve the target file whose mapping it
 * shows, whether its file is a source or a target.
 */
using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;
using IFileListItemFactory = Garletor.TranslationStudio.Common.Files.IFileListItemFactory;

namespace Garletor.TranslationStudio.Common.BatchProcessing.Retrofit.RetrofitFiles
{
    public class RetrofitFileMappingListItem : FileListItem
    {
        private readonly Language _language;

        public RetrofitFileMappingListItem(IProjectFile file, Language language) : base(file)
        {
            _language = language;
        }

        public string MappingFileName { get; set; }
        public string MappingFullFilePath { get; set; }
        /// <summary>
        /// RemoveBilingualReviewFile removes mappings by this Guid.
        /// </summary>
        public Guid TargetTranslatableFileGuid { get; set; }

        /// <summary>
        /// Returns the first target file of a source file that is in _language. A target file in
        /// _language returns itself, and any other file gives null.
        /// </summary>
        public ITranslatableFile TranslatableFileName
        {
            get {
                if (TranslatableFile.IsSource)
                {
                    foreach (var languageFile in TranslatableFile.TargetLanguageFiles)
                    {
                        if (languageFile.Language.Equals(_language))
                        {
                            return languageFile;
                        }
                    }
                }
                else if (TranslatableFile.Language.Equals(_language))
                {
                    return TranslatableFile;
                }
                return null;
            }
        }
    }

    class RetrofitFileMappingListItemFactory : IFileListItemFactory
    {
        /// <summary>
        /// Each row keeps the Language set at its creation, so set it before creating rows.
        /// </summary>
        public RetrofitFileMappingListItemFactory()
        {
            Language = new Language();
        }

        public Language Language { get; set; }

        public FileListItem CreateFileListItem(IProjectFile projectFile)
        {
            return new RetrofitFileMappingListItem(projectFile, Language);
        }

        /// <summary>
        /// Task files are not supported.
        /// </summary>
        public FileListItem CreateFileListItem(ITaskFile taskFile)
        {
            throw new NotSupportedException();
        }
    }
}
