/*
 * Lets MemoQ content be read and written whether it is a plain XLIFF file or an .mqxlz zip archive
 * holding one. ExtractFile passes plain paths through and, for an archive, unzips it and returns
 * the first matching inner file. ReplaceFile puts an edited temp file in place: it copies directly
 * over the target, or it repacks a freshly extracted copy of the source archive into the target.
 * All disk work goes through the injected IFileService.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.Xliff.Infrastructure;

namespace Garletor.FileTypeSupport.Filters.Xliff.Common
{
    internal class MemoQOutputAdapter : IOutputAdapter
    {
        /// <summary>
        /// Wildcard for inner entries whose extension begins with .mqxl, such as .mqxliff or
        /// .mqxlf.
        /// </summary>
        private const string MEMOQ_SEARCH_PATTERN = "*.mqxl*";

        private readonly IFileService _fileService;

        public MemoQOutputAdapter(IFileService fileService)
        {
            _fileService = fileService;
        }

        public virtual string ExtractFile(string sourceXliff)
        {
            var extension = Path.GetExtension(sourceXliff);

            // The ordinal comparison is case-sensitive, so a name ending in ".MQXLZ" is returned
            // unchanged as if it were plain XLIFF.
            if (!".mqxlz".Equals(extension, StringComparison.Ordinal))
                return sourceXliff;

            var tempFolderPath = _fileService.ExtractZip(sourceXliff);
            return FindFirstXliffFile(tempFolderPath);
        }

        /// <summary>
        /// Overwrite an file with a different one
        /// </summary>
        /// <param name="sourceXliff">Original xliff file</param>
        /// <param name="targetXliff">Target xliff file</param>
        /// <param name="tempXliff">Temp xliff file</param>
        public virtual void ReplaceFile(string sourceXliff, string targetXliff, string tempXliff)
        {
            if (!sourceXliff.EndsWith(".mqxlz", StringComparison.Ordinal))
            {
                _fileService.CopyFileOver(tempXliff, targetXliff);
                _fileService.DeleteFile(tempXliff);
                return;
            }

            // The source archive is unpacked again so that only the first XLIFF entry is
            // overwritten and every other entry is kept when it is rezipped to targetXliff.
            var tempFolderPath = _fileService.ExtractZip(sourceXliff);
            var firstMqxlFile = FindFirstXliffFile(tempFolderPath);
            _fileService.CopyFileOver(tempXliff, firstMqxlFile);
            _fileService.CompressZip(tempFolderPath, targetXliff);
            _fileService.DeleteFile(tempXliff);
            _fileService.DeleteDirectory(tempFolderPath);
        }
        private string FindFirstXliffFile(string tempFolderPath)
        {
            // Returns null when the folder has no matching file; "first" follows whatever order
            // GetDirectoryFiles yields.
            return _fileService.GetDirectoryFiles(tempFolderPath, MEMOQ_SEARCH_PATTERN).FirstOrDefault();
        }
    }
}
