/*
 * Keeps a count of how deeply the reader is nested in inserted-content revision markers, and keeps
 * the shared flag for being inside one in step with that count. The base class calls MarkEntered
 * once a marker is pushed and MarkLeft once it is closed. With nested insertions, the flag stays
 * set until the count returns to zero.
 */
using System;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges
{
    /// <summary>
    /// Revision markers of inserted content (w:ins, w:moveTo).
    /// </summary>
    internal class InsertedRevisionMarkerHandler : RevisionMarkerHandler
    {
        public InsertedRevisionMarkerHandler(DocxParserContext docxParserContext, TrackChangesParserContext trackChangesParserContext,
            Func<IDocumentItemFactory> documentItemFactory, EquationContext equationContext)
            : base(docxParserContext, trackChangesParserContext, documentItemFactory, equationContext)
        {
        }

        /// <summary>
        /// CreateRevisionMarker passes this type to CreateRevisionProperties, so every marker this
        /// handler builds is an insertion.
        /// </summary>
        protected override RevisionType RevisionType => RevisionType.Insert;

        protected override void MarkEntered()
        {
            TrackChangesParserContext.OpenInsertedRevisionMarkerCount++;
            TrackChangesParserContext.IsInsideInsertedRevisionMarker = true;
        }

        protected override void MarkLeft()
        {
            // The guard keeps the count from going negative when MarkLeft comes without a matching
            // entry. The flag is then derived from the count, so with two nested insertions,
            // leaving the inner one leaves the flag true.
            if (TrackChangesParserContext.OpenInsertedRevisionMarkerCount > 0)
            {
                TrackChangesParserContext.OpenInsertedRevisionMarkerCount--;
            }

            TrackChangesParserContext.IsInsideInsertedRevisionMarker = TrackChangesParserContext.OpenInsertedRevisionMarkerCount > 0;
        }
    }
}
