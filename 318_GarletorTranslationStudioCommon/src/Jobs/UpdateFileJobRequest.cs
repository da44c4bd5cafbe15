/*
 * File job that updates a single project file. It passes the first collected path and the first
 * selected translatable file to UpdateFile, together with the target folder and the BadFiles list.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.Files;
using Garletor.TranslationStudio.Common.Files.Interfaces;

namespace Garletor.TranslationStudio.Common.Jobs
{
    public class UpdateFileJobRequest : AbstractFileJobRequest
    {
        /// <summary>
        /// Only the first element of this array is ever read.
        /// </summary>
        private readonly ITranslatableFile[] _selectedTranslatableFiles;

        public UpdateFileJobRequest(IProjectFileData fileData, Folder targetFolder, ICollection<string> paths, ITranslatableFile[] selectedTranslatableFiles)
            : base(fileData, targetFolder, paths, StringResources.UpdateFileJobRequest_Name)
        {
            _selectedTranslatableFiles = selectedTranslatableFiles;
        }

        protected override void ExecuteFilesOperations()
        {
            if (Files.Count > 0)
            {
                // Additional paths and additional selected files are ignored. An empty selection
                // array passes null as the file to update.
                FileData.UpdateFile(Files.FirstOrDefault(), TargetFolder, BadFiles, _selectedTranslatableFiles.FirstOrDefault());
            }
        }
    }
}
