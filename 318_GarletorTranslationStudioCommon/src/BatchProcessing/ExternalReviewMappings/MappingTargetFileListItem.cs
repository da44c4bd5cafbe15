using System;
using Garletor.Core.Globalization;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.Common.BatchProcessing.ExternalReviewMappings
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

        /// <summary>
        /// A source file entry resolves to its target file in this item's language; a target file
        /// counts only if its language matches. Null otherwise.
        /// </summary>
        public ITranslatableFile TranslatableFileName
        {
            get
            {
                // if source file selected; on unchecking a box, we need to get the right guid of the target directly from the target files
                if (TranslatableFile.IsSource)
                {
                    foreach (ITranslatableFile tf in TranslatableFile.TargetLanguageFiles)
                    {
                        if (tf.Language.Equals(_language))
                        {
                            return tf;
                        }
                    }
                }
                // if the target file selected – ok 
                else if (TranslatableFile.Language.Equals(_language))
                {
                    return TranslatableFile;
                }

                return null;
            }
        }
    }
}
