/*
 * Derives, from one worksheet path, the relationship file's relative path and its full locations
 * in the extracted source archive and in the target folder.
 */
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    internal class WorksheetRelsPathInfo
    {
        private readonly string _relativePath;
        private readonly string _sourcePath;
        private readonly string _targetPath;

        public string RelativePath => _relativePath;
        public string SourcePath => _sourcePath;
        public string TargetPath => _targetPath;

        public WorksheetRelsPathInfo(string extractedArchivePath, string targetArchivePath, string relativeWorksheetPath)
        {
	        _relativePath = RelationshipsUtils.DetermineRelationshipFilePath(relativeWorksheetPath);
            // Both locations put the relative path under an xl folder; for a relative path R, the
            // source is extracted/xl/R and the target is target/xl/R.
            _sourcePath = Path.Combine(extractedArchivePath, "xl", _relativePath);
            _targetPath = Path.Combine(targetArchivePath, "xl", _relativePath);
        }
    }
}
