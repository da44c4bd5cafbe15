/*
 * For a sheet that has a new comments file in the comment writer context, adds a comments
 * relationship and a VML drawing relationship to the sheet's .rels file in the target package.
 * Both ids are fixed constants of CommentWriterContext, and the legacy drawing id is the same one
 * LegacyDrawingRoute writes into the sheet's legacyDrawing element, so the sheet and its
 * relationships agree. The relationships come from the target .rels file if one was already saved
 * there, else from the original, else an empty root is started. Once a comments file is found, the
 * result is always saved to the target path.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Worksheet
{
    /// <summary>
    /// Relates each sheet that gets a comments part it did not have to that part and to the legacy
    /// drawing of its notes, by the relationship ids the sheet's legacy drawing element was
    /// written with.
    /// </summary>
    internal class WorksheetCommentsRelsWriter : IWorksheetRelsPartWriter
    {
        private const string CommentsRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";
        private const string VmlDrawingRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/vmlDrawing";
        private static readonly XNamespace RelationshipsNamespace = "http://schemas.openxmlformats.org/package/2006/relationships";

        private readonly CommentWriterContext _commentWriterContext;
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly RelationshipsFileProcessor _relationshipsFileProcessor;
        private readonly IFileService _fileService;
        private readonly IXmlDocumentService _xmlDocumentService;

        /// <summary>
        /// The relationships are read from the file itself, which may be the target's, so the
        /// relationships processor (which reads the original package's) is not needed.
        /// </summary>
        public WorksheetCommentsRelsWriter(CommentWriterContext commentWriterContext, ExcelWriterContext excelWriterContext,
            RelationshipsFileProcessor relationshipsFileProcessor, IFileService fileService, IXmlDocumentService xmlDocumentService)
        {
            _commentWriterContext = commentWriterContext;
            _excelWriterContext = excelWriterContext;
            _relationshipsFileProcessor = relationshipsFileProcessor;
            _fileService = fileService;
            _xmlDocumentService = xmlDocumentService;
        }

        public void WriteRelationships(string relativeWorksheetPath, WorksheetRelsPathInfo worksheetRelsPathInfo)
        {
            var commentFile = _commentWriterContext.GetNewCommentFile(relativeWorksheetPath);
            if (commentFile == null)
            {
                return;
            }

            // The target file is preferred so that relationships another writer has already saved
            // there are kept and added to, rather than replaced by the original's.
            var relationshipsPath = _fileService.FileExists(worksheetRelsPathInfo.TargetPath) ? worksheetRelsPathInfo.TargetPath
                : _fileService.FileExists(worksheetRelsPathInfo.SourcePath) ? worksheetRelsPathInfo.SourcePath : null;
            var relationships = relationshipsPath == null
                ? new XDocument(new XElement(RelationshipsNamespace + "Relationships"))
                : _xmlDocumentService.Load(relationshipsPath, true);

            // "worksheets/sheet1.xml" gives the sheet folder "xl/worksheets", using the platform's
            // separator.
            var sheetFolder = Path.GetDirectoryName(Path.Combine("xl", relativeWorksheetPath));
            AddRelationship(relationships.Root, CommentWriterContext.NewCommentsRelationshipId, CommentsRelationshipType, RelativeTarget(sheetFolder, commentFile));
            AddRelationship(relationships.Root, CommentWriterContext.NewLegacyDrawingRelationshipId, VmlDrawingRelationshipType,
                RelativeTarget(sheetFolder, CommentWriterContext.NewLegacyDrawingFile(commentFile)));

            // The target's _rels folder for the sheet may not exist yet when the relationships
            // were taken from the original or started empty.
            Directory.CreateDirectory(Path.GetDirectoryName(worksheetRelsPathInfo.TargetPath));
            _xmlDocumentService.Save(relationships, worksheetRelsPathInfo.TargetPath);
        }

        private static void AddRelationship(XElement root, string id, string type, string target)
        {
            // An element with the same id is left as it is, whatever its type or target, so
            // running this twice on the same file adds nothing.
            if (root.Elements().Any(element => (string)element.Attribute("Id") == id))
            {
                return;
            }

            root.Add(new XElement(RelationshipsNamespace + "Relationship", new XAttribute("Id", id), new XAttribute("Type", type), new XAttribute("Target", target)));
        }

        /// <summary>
        /// A part's path relative to the sheet's folder ("xl/worksheets" and "xl/comments1.xml"
        /// give "../comments1.xml").
        /// </summary>
        private static string RelativeTarget(string sheetFolder, string partPath)
        {
            // Climbs one level for each folder below the first one in the sheet's folder, and
            // drops the first folder of the part path, taking both paths to start at the same
            // root. For example, "xl/worksheets/a" and "xl/drawings/vmlDrawing1.vml" give
            // "../../drawings/vmlDrawing1.vml".
            var depth = sheetFolder.Replace('\\', '/').Split('/').Length - 1;
            return string.Concat(Enumerable.Repeat("../", depth)) + string.Join("/", partPath.Replace('\\', '/').Split('/').Skip(1));
        }
    }
}
