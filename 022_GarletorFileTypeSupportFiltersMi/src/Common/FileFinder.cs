/*
 * Lists the files under a folder whose file name, not full path, matches a regular expression.
 * File system access goes through the injected IFileService. The second method returns the same
 * matches reduced to bare names.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common
{
    internal class FileFinder
    {
        private readonly IFileService _fileService;

        public FileFinder(IFileService fileService)
        {
            _fileService = fileService;
        }

        public IEnumerable<string> FindFilesInFolder(string folderPath, string fileNameRegexPattern, bool includeSubfolders = true)
        {
            var directoryInfo = _fileService.GetDirectoryInfo(folderPath);

            // For a missing folder, an empty sequence is returned and GetFiles is never called.
            if (!directoryInfo.Exists)
            {
                return Enumerable.Empty<string>();
            }
            
            var files = _fileService.GetFiles(folderPath, includeSubfolders);

            // The query is deferred, so the regex runs only when the caller enumerates. IsMatch is
            // unanchored: the pattern "xml" matches both "sheet1.xml" and "xml.bak".
            var matches =
                from file in files
                let fileName = Path.GetFileName(file)
                where Regex.IsMatch(fileName, fileNameRegexPattern)
                select file;

            return matches;
        }

        public IEnumerable<string> FindFileNamesInFolder(string folderPath, string fileNameRegexPattern, bool includeSubfolders = true)
        {
            return FindFilesInFolder(folderPath, fileNameRegexPattern, includeSubfolders).Select(Path.GetFileName);
        }
    }
}
