/*
 * Keeps a count of how deeply the reader is nested in deleted-content revision markers, and keeps
 * the shared flag for being inside one in step with that count. The base class calls MarkEntered
 * after it pushes a new marker and MarkLeft after it closes one. With nested deletions, the flag
 * is therefore cleared only when the outermost marker is left.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    /// <summary>
    /// Revision markers of deleted content (w:del, w:moveFrom).
    /// </summary>
    internal class DeletedRevisionMarkerHandler : RevisionMarkerHandler
    {
        public DeletedRevisionMarkerHandler(DocxParserContext docxParserContext, TrackChangesParserContext trackChangesParserContext,
            Func<IDocumentItemFactory> documentItemFactory, EquationContext equationContext)
            : base(docxParserContext, trackChangesParserContext, documentItemFactory, equationContext)
        {
        }

        /// <summary>
        /// CreateRevisionMarker passes this type to CreateRevisionProperties, so every marker this
        /// handler builds is a deletion.
        /// </summary>
        protected override RevisionType RevisionType => RevisionType.Delete;

        protected override void MarkEntered()
        {
            TrackChangesParserContext.OpenDeletedRevisionMarkerCount++;
            TrackChangesParserContext.IsInsideDeletedRevisionMarker = true;
        }

        protected override void MarkLeft()
        {
            // The guard stops the count from going below zero if exits outnumber entries. The flag
            // is then computed from the count rather than set to false, so leaving the inner
            // marker of two nested ones keeps it true.
            if (TrackChangesParserContext.OpenDeletedRevisionMarkerCount > 0)
            {
                TrackChangesParserContext.OpenDeletedRevisionMarkerCount--;
            }

            TrackChangesParserContext.IsInsideDeletedRevisionMarker = TrackChangesParserContext.OpenDeletedRevisionMarkerCount > 0;
        }
    }
}
