/*
 * Runs after each sheet is read. When the sheet has a comments relationship, it records the
 * comments part for that sheet in the persistent conversion properties and then parses the part.
 * The sheet's relationships come from WorksheetRelationshipsContext by sheet id, and the part name
 * kept in CommentTextContext is set only after parsing has returned.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Comments
{
    /// <summary>
    /// After a sheet is read, reads the comments part (notes) its relationships name, so that
    /// its comments go into the sheet's grid; the part is recorded for the writer.
    /// </summary>
    internal class CommentsRoute : IRoute<PostProcessWorksheet>
    {
        /// <summary>
        /// Relationship type of an Open XML spreadsheet comments part.
        /// </summary>
        private const string CommentsRelationshipType = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/comments";

        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _relationshipsContext;
        private readonly CommentTextContext _commentTextContext;
        private readonly CommentsParser _commentsParser;

        public CommentsRoute(Func<IPersistentFileConversionProperties> persistentPropertiesFactory, ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext relationshipsContext, CommentTextContext commentTextContext, CommentsParser commentsParser)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _excelParserContext = excelParserContext;
            _relationshipsContext = relationshipsContext;
            _commentTextContext = commentTextContext;
            _commentsParser = commentsParser;
        }

        public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
        {
            // Every sheet is accepted here, and sheets without comments are dropped in Handle.
            return true;
        }

        public void Handle(PostProcessWorksheet postProcessWorksheet)
        {
            var sheetReference = _excelParserContext.CurrentSheet.Reference;
            // Only the first comments relationship of the sheet is used.
            var relationship = _relationshipsContext.GetRelationshipsByType(sheetReference.SheetId, CommentsRelationshipType).FirstOrDefault();
            if (relationship == null)
            {
                return;
            }

            var commentFilePath = relationship.FullTargetPath;
            // The full target path is used for parsing, while the name ArchivePaths derives from
            // it is used for the stored properties and the text context.
            var commentFileName = ArchivePaths.RelationshipCommentFile(commentFilePath);
            // Recorded against the sheet's relative path before parsing starts.
            _persistentPropertiesFactory().SetRelativeCommentPath(sheetReference.RelativePath, commentFileName);
            _commentsParser.Parse(commentFilePath);
            _commentTextContext.CurrentCommentFileName = commentFileName;
        }
    }
}
