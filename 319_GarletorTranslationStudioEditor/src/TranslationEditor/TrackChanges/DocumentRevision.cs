using System;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.Bilingual;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.TrackChanges
{
    /// <summary>
    /// <see cref="IDocumentRevision"/> over a revision marker container node of a document's content: what it says is
    /// read from the marker's properties (a TQA's category, severity and comment from its feedback properties).
    /// </summary>
    public class DocumentRevision : IDocumentRevision
    {
        public DocumentRevision(IRevisionMarkerContainerNode node, SegmentId segmentId)
        {
            Node = node;
            SegmentId = segmentId;
        }

        public ITranslatableDocument Document { get; set; }

        public IRevisionMarkerContainerNode Node { get; }

        public IRevisionMarker Revision => Node.RevisionMarker;

        public SegmentId SegmentId { get; }

        public RevisionType Type => Revision.Properties.RevisionType;

        public string AssessmentCategory => Feedback?.FeedbackCategory ?? string.Empty;

        public string Severity => Feedback?.FeedbackSeverity ?? string.Empty;

        public string Comment => Feedback?.FeedbackComment?.Text ?? string.Empty;

        public string Author => Revision.Properties.Author;

        public DateTime? Date => Revision.Properties.Date;

        public string Text => string.Concat(Revision.AllSubItems.OfType<IText>().Select(text => text.Properties.Text));

        private FeedbackProperties Feedback => Revision.Properties as FeedbackProperties;
    }
}
