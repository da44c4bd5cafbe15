/*
 * When Studio comments are to be written to the target, this route takes each paragraph unit that
 * has a cell reference, a sheet path and comment markers in its target, and stores those markers
 * twice: once for the sheet's legacy comment part and once for its threaded comment part. Each
 * part's path comes from the persisted conversion properties. If that yields null or empty, a name
 * is built from the sheet's file name. The shared writer contexts collect what this route stores.
 */
using System;
using System.IO;
using System.Linq;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Worksheet;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Messages;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Routes;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.Comments
{
    internal class CommentMarkerFoundRoute : IRoute<ParagraphUnitFound>
    {
        private readonly ExcelWriterContext _excelWriterContext;
        private readonly CommentWriterContext _commentWriterContext;
        private readonly ThreadedCommentWriterContext _threadedCommentWriterContext;
        /// <summary>
        /// Invoked twice per handled paragraph unit, once for each comment path lookup, so a fresh
        /// properties object may be used for each.
        /// </summary>
        private readonly Func<IPersistentFileConversionProperties> _persistentPropertiesFactory;

        public CommentMarkerFoundRoute(ExcelWriterContext excelWriterContext,
            CommentWriterContext commentWriterContext,
            ThreadedCommentWriterContext threadedCommentWriterContext,
            Func<IPersistentFileConversionProperties> persistentPropertiesFactory)
        {
            _excelWriterContext = excelWriterContext;
            _commentWriterContext = commentWriterContext;
            _threadedCommentWriterContext = threadedCommentWriterContext;
            _persistentPropertiesFactory = persistentPropertiesFactory;
        }

        public bool CanHandle(ParagraphUnitFound paragraphUnitFound)
        {
            // The decision rests only on the setting; Handle does its own checks and returns
            // silently when the paragraph unit lacks what it needs.
            if (!_excelWriterContext.Settings.CommonSettings.WriteStudioCommentsToTarget)
            {
                return false;
            }
            return true;
        }

        public void Handle(ParagraphUnitFound paragraphUnitFound)
        {
            var paragraphUnit = paragraphUnitFound.ParagraphUnit;
            // Markers are keyed by comment path and cell, so without a cell reference or a sheet
            // path nothing can be stored.
            var cellReference = paragraphUnit.GetDefaultContextMetadata(CellConstants.CellReferenceMetaKey);
            if (string.IsNullOrEmpty(cellReference))
            {
                return;
            }
            var relativeSheetPath = paragraphUnit.GetDefaultContextMetadata(WorksheetConstants.SheetRelativePathMetaKey);
            if (string.IsNullOrEmpty(relativeSheetPath))
            {
                return;
            }

            // Markers are taken from the target content, not the source. They are materialised
            // once so the same list serves the emptiness check and both store calls.
            var commentMarkers = paragraphUnit.Target.AllSubItems.OfType<ICommentMarker>().ToList();
            if (!commentMarkers.Any())
            {
                return;
            }

            // Comment processing
            var relativeCommentPath = _persistentPropertiesFactory().GetRelativeCommentPath(relativeSheetPath);
            // Fallback example: sheet path "worksheets/sheet1.xml" gives "sheet1", so
            // "commentsheet1.xml" is passed to ArchivePaths.RelationshipCommentFile.
            if (string.IsNullOrEmpty(relativeCommentPath))
            {
                relativeCommentPath = ArchivePaths.RelationshipCommentFile(
                    $"comment{Path.GetFileNameWithoutExtension(relativeSheetPath)}.xml");
            }
            // The file is registered first, then the sheet is mapped to it, and then the markers
            // are stored against the parsed cell reference.
            _commentWriterContext.AddCommentFileForCommentMarkers(relativeCommentPath);
            _commentWriterContext.AddMappingSheetToComment(relativeSheetPath, relativeCommentPath);
            _commentWriterContext.StoreCommentMarkers(relativeCommentPath,
                CellReference.FromFullReference(cellReference), commentMarkers);

            //Threaded Comment processing
            var threadedRelativeCommentPath = _persistentPropertiesFactory().GetRelativeThreadedCommentPath(relativeSheetPath);
            // Same fallback pattern: "worksheets/sheet1.xml" gives "threadedCommentsheet1.xml".
            if (string.IsNullOrEmpty(threadedRelativeCommentPath))
            {
                threadedRelativeCommentPath = ArchivePaths.RelationshipCommentFile(
                    $"threadedComment{Path.GetFileNameWithoutExtension(relativeSheetPath)}.xml");
            }
            // For the threaded context only the file and the markers are recorded here; no
            // sheet-to-comment mapping call is made.
            _threadedCommentWriterContext.AddCommentFileForCommentMarkers(threadedRelativeCommentPath);
            _threadedCommentWriterContext.StoreCommentMarkers(threadedRelativeCommentPath,
                CellReference.FromFullReference(cellReference), commentMarkers);
        }
    }
}
