/*
 * Collects what the threaded comments writer needs to rebuild each threaded comments part, keyed
 * by comment file and cell. It holds two stores: paragraph units extracted for translation, and
 * groups of comment markers. Paragraph units come in through Add, which finds their file and cell
 * from context metadata. Markers are registered against a file and then stored per cell. The
 * writer later queries both stores by file and cell, and it takes the shared namespace map from
 * here for its markup writer.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.Extensions;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Infrastructure.MarkupWriter;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Archive;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Common.Cells;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Parser.ThreadedComments;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Excel.Writer.ThreadedComments
{
    internal class ThreadedCommentWriterContext
    {
        /// <summary>
        /// Marker groups keyed by comment file and cell. One cell can hold several groups, which
        /// come back as a list.
        /// </summary>
        private readonly ThreadedCommentDictionary<IEnumerable<ICommentMarker>> _threadedCommentMarkers;
        /// <summary>
        /// Translatable paragraph units, keyed the same way. The writer pairs them by position with
        /// the cell's original comments.
        /// </summary>
        private readonly ThreadedCommentDictionary<IParagraphUnit> _threadedCommentsParagraphUnit;

        /// <summary>
        /// Assigned to the markup writer when a threaded comments part is written, so namespace
        /// declarations for that part come from this map.
        /// </summary>
        public XmlNamespaceMap XmlNamespaceMap { get; set; }

        public readonly System.Collections.Generic.IList<string> ThreadedCommentRelativePaths = new List<string>();

        public ThreadedCommentWriterContext()
        {
            _threadedCommentsParagraphUnit = new ThreadedCommentDictionary<IParagraphUnit>();
            _threadedCommentMarkers = new ThreadedCommentDictionary<IEnumerable<ICommentMarker>>();
            XmlNamespaceMap = new XmlNamespaceMap();
        }

        /// <summary>
        /// Builds the full comment file path from the file-name metadata and the cell from the full
        /// reference in the "CellReferenceComment" metadata. It registers the file, then files the
        /// unit under that file and cell.
        /// </summary>
        public void Add(IParagraphUnit paragraphUnit)
        {
            string threadedCommentFilename = paragraphUnit.GetDefaultContextMetadata(ThreadedCommentsConstants.ThreadedCommentFileNameMetaKey);
            string threadedCommentFile = ArchivePaths.RelationshipCommentFileWithFullPath(threadedCommentFilename);

            string cellReferenceCommentFull = paragraphUnit.GetDefaultContextMetadata("CellReferenceComment");

            _threadedCommentsParagraphUnit.AddCommentFile(threadedCommentFile);
            _threadedCommentsParagraphUnit.StoreCommentElement(threadedCommentFile, CellReference.FromFullReference(cellReferenceCommentFull), paragraphUnit);
        }

        public void AddCommentFileForCommentMarkers(string commentFile)
        {
            _threadedCommentMarkers.AddCommentFile(commentFile);
        }

        public void StoreCommentMarkers(string commentFile, CellReference cellReference, IEnumerable<ICommentMarker> commentMarkers)
        {
            _threadedCommentMarkers.StoreCommentElement(commentFile, cellReference, commentMarkers);
        }

        /// <summary>
        /// Returns null when the cell has no translatable comments. GetCommentMarkers, by contrast,
        /// queries its store without this check.
        /// </summary>
        public List<IParagraphUnit> GetCommentsExtractedForTranslation(string commentFile, CellReference cellReference)
        {
            if (!_threadedCommentsParagraphUnit.Contains(commentFile, cellReference))
            {
                return null;
            }

            return _threadedCommentsParagraphUnit.GetCommentElement(commentFile, cellReference);
        }

        public List<IEnumerable<ICommentMarker>> GetCommentMarkers(string commentFile, CellReference cellReference)
        {
            return _threadedCommentMarkers.GetCommentElement(commentFile, cellReference);
        }

        public bool HasCommentsExtractedForTranslation(string commentFile, CellReference cellReference)
        {
            return _threadedCommentsParagraphUnit.Contains(commentFile, cellReference);
        }

        /// <summary>
        /// True when nothing translatable was stored for the file. Together with
        /// HasNoCommentsMarkers, the writer uses this to skip writing the file at all.
        /// </summary>
        public bool HasNoCommentsExtractedForTranslation(string commentFile)
        {
            return _threadedCommentsParagraphUnit.IsEmpty(commentFile);
        }

        public bool HasCommentMarkers(string commentFile, CellReference cellReference)
        {
            return _threadedCommentMarkers.Contains(commentFile, cellReference);
        }

        public bool HasNoCommentsMarkers(string commentFile)
        {
            return _threadedCommentMarkers.IsEmpty(commentFile);
        }

        /// <summary>
        /// Lists only the cells that have markers. The writer unions them with the cells that have
        /// original comments.
        /// </summary>
        public IEnumerable<CellReference> GetCommentMarkersCellReferences(string commentFile)
        {
            return _threadedCommentMarkers.GetCellReferencesByCommentFile(commentFile);
        }
    }
}
