/*
 * Runs one batch job that passes a list of bilingual reference file paths, a target language and
 * the chosen project files to the shared IFileData, which does the matching and records results.
 * The base class is given the job's display name. ProcessFiles makes no call when the path list is
 * empty.
 */
using System.Collections.Generic;
using Garletor.ProjectApi;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    internal class AddBilingualFilesJobRequest : AbstractAddBilingualFilesJobRequest
    {
        private readonly Core.Globalization.Language _targetLanguage;
        private readonly ICollection<ITranslatableFile> _targetFiles;
        private readonly ICollection<string> _files;
        public AddBilingualFilesJobRequest(IFileData fileData, Core.Globalization.Language targetLanguage, ICollection<ITranslatableFile> targetFiles, ICollection<string> files) : 
                base(fileData, StringResources.AddBilingualReferenceFilesJobRequest_Name)
        {
            _targetLanguage = targetLanguage;
            _targetFiles = targetFiles;
            _files = files;
        }
        protected override void ProcessFiles()
        {
            if (_files.Count > 0)
            {
                FileData.AddBilingualReferenceFiles(_files, _targetLanguage, _targetFiles);
            }
        }
    }
}
