/*
 * Turns an XLIFF marked span of type "comment" into a framework comment marker and places it in
 * the paragraph being built. Consume builds the marker from either the span's inline value or a
 * referenced note, copies the span's attributes onto the marker's first comment, and hands the
 * marker to the container processor on the content or locked path. Afterwards it records any
 * matching custom id index in the shared custom-id context. It also registers the span's
 * referenced note id with the notes-references context, so both contexts build up state across
 * every consumed comment span.
 */
using Localization.Xliff.OM;
using Localization.Xliff.OM.Core;
using Garletor.FileTypeSupport.Filters.Xliff2.Contexts.Parser;
using Garletor.FileTypeSupport.Filters.Xliff2.Extensions;
using Garletor.FileTypeSupport.Filters.Xliff2.Messaging;
using Garletor.FileTypeSupport.Filters.Xliff2.Services;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using System;
using System.Linq;

namespace Garletor.FileTypeSupport.Filters.Xliff2.Consumers.Parser
{
    /// <summary>
    /// Handles exactly the marked spans that MarkedSpanConsumer rejects, because the two CanConsume
    /// tests on Type are complements of each other.
    /// </summary>
    internal class MarkedSpanCommentConsumer : Consumer<XliffElementMessage<MarkedSpan>>
    {
        private readonly ISelectNavigableContext _selectNavigableContext;
        private readonly IParagraphUnitBuilderContext _paragraphUnitBuilderContext;
        private readonly ICustomIdParserContext _customIdParserContext;
        private readonly INotesReferencesContext _notesReferencesContext;
        private readonly IGarletorFrameworkService _garletorFrameworkService;
        private readonly IXliffElementAttributesService _xliffElementAttributesService;
        private readonly IXliffContainerProcessorService _xliffContainerProcessorService;

        public MarkedSpanCommentConsumer(
            ISelectNavigableContext selectNavigableContext,
            IParagraphUnitBuilderContext paragraphUnitBuilderContext,
            ICustomIdParserContext customIdParserContext,
            INotesReferencesContext notesReferencesContext,
            IGarletorFrameworkService garletorFrameworkService,
            IXliffElementAttributesService xliffElementAttributesService,
            IXliffContainerProcessorService xliffContainerProcessorService)
        {
            _selectNavigableContext = selectNavigableContext;
            _paragraphUnitBuilderContext = paragraphUnitBuilderContext;
            _customIdParserContext = customIdParserContext;
            _notesReferencesContext = notesReferencesContext;
            _garletorFrameworkService = garletorFrameworkService;
            _xliffElementAttributesService = xliffElementAttributesService;
            _xliffContainerProcessorService = xliffContainerProcessorService;
        }

        protected override bool CanConsume(XliffElementMessage<MarkedSpan> message)
        {
            // A span whose Type is null does not match here and falls to MarkedSpanConsumer.
            return message.XliffElement.Type == "comment";
        }

        protected override void Consume(XliffElementMessage<MarkedSpan> message)
        {
            var markedSpan = message.XliffElement;

            // The marker must exist first, because setting metadata and processing the container
            // both act on it.
            var commentMarker = BuildCommentMarker(markedSpan);
            SetMetaDataOnComment(commentMarker, markedSpan);
            ProcessContainer(markedSpan, commentMarker);
            SetCustomIdMetaData(markedSpan);

            // Runs for every comment span, including ones with inline text, and the id from
            // GetReferencedNoteId is passed on without any check.
            var refNoteId = markedSpan.GetReferencedNoteId();
            _notesReferencesContext.AddNoteReference(refNoteId);
        }

        private ICommentMarker BuildCommentMarker(MarkedSpan markedSpan)
        {
            // Only null selects the note lookup, so an empty Value still yields an inline comment.
            // Inline comments carry the fixed Low severity, while note-backed ones take the
            // severity mapped from the note.
            if (markedSpan.Value != null)
            {
                return _garletorFrameworkService.CreateCommentMarker(markedSpan.Value, Severity.Low);
            }

            // The span's Reference attribute selects the note whose text and mapped severity
            // become the comment.
            var note = _selectNavigableContext.GetNote(markedSpan.Reference);
            var severity = note.GetMappedSeverity();

            return _garletorFrameworkService.CreateCommentMarker(note.Text, severity);
        }

        private void SetMetaDataOnComment(ICommentMarker commentMarker, MarkedSpan markedSpan)
        {
            // Takes the first comment of the newly created marker; LINQ First throws
            // InvalidOperationException if that collection is empty.
            var comment = commentMarker.Comments.Comments.First();
            _xliffElementAttributesService.SetMarkedSpanAttributesToMetaDataContainer(markedSpan, comment);
        }

        private void ProcessContainer(MarkedSpan markedSpan, ICommentMarker commentMarker)
        {
            // A translatable span goes down the content path, and so does an untranslatable one
            // already inside locked content. Only an untranslatable span outside locked content is
            // sent to ProcessLockedContainer.
            if (markedSpan.Translate || _paragraphUnitBuilderContext.IsInLockedContent)
            {
                _xliffContainerProcessorService.ProcessContentContainer(commentMarker, markedSpan);
                return;
            }

            _xliffContainerProcessorService.ProcessLockedContainer(commentMarker, markedSpan);
        }

        private void SetCustomIdMetaData(IIdentifiable identifiable)
        {
            // Ids such as "garletor-comment-7" record 7 as the last custom index, so ids generated
            // later do not collide; ids whose remainder is not an integer are ignored.
            if (identifiable.Id.Contains("garletor-comment-"))
            {
                var identifiableId = identifiable.Id.Replace("garletor-comment-", string.Empty);
                if (int.TryParse(identifiableId, out int lastCustomCommentMarkedSpanIndex))
                {
                    _customIdParserContext.UpdateLastCustomIdForXliffElement("LastCustomMarkedSpanCommentIndex", lastCustomCommentMarkedSpanIndex);
                }
            }
        }
    }
}
