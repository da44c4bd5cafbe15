/*
 * Base for background jobs that add bilingual files: the constructor keeps the file data and marks
 * the job as background, and Execute stores the job context in a protected field before calling
 * the subclass's ProcessFiles. The added-file and bad-file lists fall back to the file data's own
 * lists whenever the job's lists are empty.
 */
using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using System.Linq;

namespace Garletor.TranslationStudio.Common.BatchProcessing.BilingualReferenceFiles
{
    internal abstract class AbstractAddBilingualFilesJobRequest : AbstractJobRequest
    {
        private readonly List<string> _addedFiles;
        private readonly List<FileError> _badFiles;
        protected IJobExecutionContext _context;
        protected AbstractAddBilingualFilesJobRequest(IFileData fileData, string jobDescription) :
            base(jobDescription, false)
        {
            FileData = fileData;
            _addedFiles = new List<string>();
            _badFiles = new List<FileError>();
            IsBackground = true;
        }

        protected IFileData FileData { get; private set; }

        /// <summary>
        /// Returns the job's own list only when it holds at least one entry; otherwise it returns
        /// FileData.AddedFiles.
        /// </summary>
        public List<string> AddedFiles
        {
            get
            {
                if (_addedFiles != null && _addedFiles.Any())
                {
                    return _addedFiles;
                }

                return FileData.AddedFiles;
            }
        }

        /// <summary>
        /// Uses the same fallback as AddedFiles, returning FileData.FileErrors when the job's own
        /// list is empty.
        /// </summary>
        public List<FileError> BadFiles
        {
            get
            {
                if (_badFiles != null && _badFiles.Any())
                {
                    return _badFiles;
                }

                return FileData.FileErrors;
            }
        }

        public override void Execute(IJobExecutionContext context)
        {
            // The context must be set before ProcessFiles runs, so that subclasses can read
            // _context while they process.
            _context = context;
            ProcessFiles();
        }

        protected abstract void ProcessFiles();
    }
}
