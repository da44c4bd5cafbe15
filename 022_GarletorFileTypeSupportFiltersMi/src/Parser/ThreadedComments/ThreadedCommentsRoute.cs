/*
 * Handles each worksheet post-process request by looking up the current sheet's threaded comment
 * relationship. When one exists, it records the relative comment path in the persistent conversion
 * properties, stores the target path as the current comment file name in
 * ThreadedCommentTextContext, and then parses that file. A sheet without the relationship is
 * skipped. The file name is set before Parse so that code reading the context during parsing sees
 * the file being parsed.
 */
using System;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Relationships;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Worksheet;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments
{
    /// <summary>
    /// Route handling the extraction of Threaded comment files from a worksheet post-processing request.
    /// </summary>
    internal class ThreadedCommentsRoute : IRoute<PostProcessWorksheet>
    {
        /// <summary>
        /// Invoked only once a comment file is found, so the persistent properties are resolved at
        /// that moment, not when the route is built.
        /// </summary>
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;
        private readonly ExcelParserContext _excelParserContext;
        private readonly WorksheetRelationshipsContext _relationshipsContext;
        private readonly ThreadedCommentsParser _threadedCommentsParser;
        private readonly ThreadedCommentTextContext _threadedCommentTextContext;

        public ThreadedCommentsRoute(
            Func<IPersistentFileConversionProperties> persistentPropertiesFactory,
            ExcelParserContext excelParserContext,
            WorksheetRelationshipsContext relationshipsContext,
            ThreadedCommentTextContext threadedCommentTextContext,
            ThreadedCommentsParser threadedCommentsParser)
        {
            _persistentPropertiesFactory = persistentPropertiesFactory;
            _excelParserContext = excelParserContext;
            _relationshipsContext = relationshipsContext;
            _threadedCommentTextContext = threadedCommentTextContext;
            _threadedCommentsParser = threadedCommentsParser;
        }

        public bool CanHandle(PostProcessWorksheet postProcessWorksheet)
        {
            // Accepts every request; sheets without threaded comments are filtered out in Handle
            // through the empty path.
            return true;
        }

        public void Handle(PostProcessWorksheet postProcessWorksheet)
        {
            //are there any threaded comments in this threadedComment file
            var filePath = GetCommentFilePath();
            if (!string.IsNullOrEmpty(filePath))
            {
                _threadedCommentTextContext.CurrentCommentFileName = filePath;

                _threadedCommentsParser.Parse(filePath);                
            }
        }

        private string GetCommentFilePath()
        {
            var worksheetId = _excelParserContext.CurrentSheet.Reference.SheetId;

            // Only the first relationship of this type is used; any further ones for the sheet are
            // ignored.
            var relationship = _relationshipsContext.GetRelationshipsByType(worksheetId, "http://schemas.microsoft.com/office/2017/10/relationships/threadedComment").FirstOrDefault();
            if (relationship != null)
            {
                var filePath = relationship.FullTargetPath;
                // The persisted value is the name derived by ArchivePaths, while the method
                // returns the full target path for parsing.
                var fileName = ArchivePaths.RelationshipCommentFileWithFullPath(filePath);

                //set the comment file relative path in the persistent properties so we can use it when we save the file
                _persistentPropertiesFactory().SetRelativeThreadedCommentPath(_excelParserContext.CurrentSheet.Reference.RelativePath, fileName);

                return filePath;
            }

            // An empty string, not null, signals that there is no comment file; Handle checks for
            // both with IsNullOrEmpty.
            return string.Empty;
        }
    }
}
