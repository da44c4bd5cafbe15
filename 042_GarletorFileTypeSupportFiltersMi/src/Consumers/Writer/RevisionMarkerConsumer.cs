/*
 * Wraps insertion and deletion markers of the translation in revision tags, and passes every other
 * revision type through with its content published but no wrapper. For the two wrapped types it
 * saves the shared track-changes and writer context and sets it to this marker. It then writes the
 * start tag, publishes the content and writes the end tag, and finally restores the saved values.
 * Nested markers therefore see their own type, and the outer marker's state returns afterwards.
 */
using System;
using System.IO;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Context;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services;
using Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Services.TrackChanges;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Word.Consumers.Writer
{
    /// <summary>
    /// Writes a tracked change of the translation around its content: w:ins for an insertion,
    /// w:del for a deletion (whose text is written as deleted text).
    /// </summary>
    internal class RevisionMarkerConsumer
    {
        private readonly Func<TextWriter> _writer;
        private readonly DocxWriterContext _docxWriterContext;
        private readonly TrackChangesWriterContext _trackChangesWriterContext;
        private readonly RevisionTagCreator _revisionTagCreator;
        private readonly MarkupDataEventsPublisherService _publisher;

        public RevisionMarkerConsumer(Func<TextWriter> writer, DocxWriterContext docxWriterContext, TrackChangesWriterContext trackChangesWriterContext,
            RevisionTagCreator revisionTagCreator, MarkupDataEventsPublisherService publisher)
        {
            _writer = writer;
            _docxWriterContext = docxWriterContext;
            _trackChangesWriterContext = trackChangesWriterContext;
            _revisionTagCreator = revisionTagCreator;
            _publisher = publisher;
        }

        public virtual void Consume(IRevisionMarker revisionMarker)
        {
            var revisionType = revisionMarker.Properties.RevisionType;
            // Other revision types get no wrapping tag and leave the context untouched.
            if (revisionType != RevisionType.Insert && revisionType != RevisionType.Delete)
            {
                _publisher.PublishEventsFrom(revisionMarker);
                return;
            }

            // Saved so that a nested marker can put back the enclosing marker's state. For
            // example, a deletion inside an insertion sets inserted false and deleted true, then
            // restores inserted true and deleted false.
            var wasInsideInserted = _trackChangesWriterContext.IsInsideInsertedRevisionMarker;
            var wasInsideDeleted = _trackChangesWriterContext.IsInsideDeletedRevisionMarker;
            var previousProperties = _trackChangesWriterContext.CurrentRevisionProperties;
            var wasTextInsideDeletedRevision = _docxWriterContext.IsTextInsideDeletedRevision;

            _trackChangesWriterContext.CurrentRevisionProperties = revisionMarker.Properties;
            _trackChangesWriterContext.IsInsideInsertedRevisionMarker = revisionType == RevisionType.Insert;
            _trackChangesWriterContext.IsInsideDeletedRevisionMarker = revisionType == RevisionType.Delete;
            _docxWriterContext.IsTextInsideDeletedRevision = revisionType == RevisionType.Delete;

            // The tag is created after the context is set to this marker, and the content is
            // published under that context, so text inside a deletion is written as deleted text.
            var revisionMarkerTag = _revisionTagCreator.GetRevisionMarkerTag(false);
            _writer().Write(revisionMarkerTag.StartTag);
            _publisher.PublishEventsFrom(revisionMarker);
            _writer().Write(revisionMarkerTag.EndTag);

            _trackChangesWriterContext.IsInsideInsertedRevisionMarker = wasInsideInserted;
            _trackChangesWriterContext.IsInsideDeletedRevisionMarker = wasInsideDeleted;
            _trackChangesWriterContext.CurrentRevisionProperties = previousProperties;
            _docxWriterContext.IsTextInsideDeletedRevision = wasTextInsideDeletedRevision;
        }
    }
}
