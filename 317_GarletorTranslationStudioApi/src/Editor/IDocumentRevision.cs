using System;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A revision of a document's content: a revision marker of the target (a tracked change or a quality assessment,
    /// TQA), with the segment it stands in and what its properties say.
    /// </summary>
    public interface IDocumentRevision
    {
        /// <summary>
        /// The document the revision is in; null for a revision bound to no document.
        /// </summary>
        ITranslatableDocument Document { get; set; }

        /// <summary>
        /// The container node of the revision marker in the document's content.
        /// </summary>
        IRevisionMarkerContainerNode Node { get; }

        /// <summary>
        /// The revision marker the node stands for.
        /// </summary>
        IRevisionMarker Revision { get; }

        /// <summary>
        /// The segment that holds the revision.
        /// </summary>
        SegmentId SegmentId { get; }

        /// <summary>
        /// What kind of revision it is (a feedback type for a TQA).
        /// </summary>
        RevisionType Type { get; }

        /// <summary>
        /// The id of the assessment category a TQA is of; empty for other revisions.
        /// </summary>
        string AssessmentCategory { get; }

        /// <summary>
        /// The id of the severity of a TQA; empty for other revisions.
        /// </summary>
        string Severity { get; }

        /// <summary>
        /// The comment of a TQA; empty when it has none.
        /// </summary>
        string Comment { get; }

        string Author { get; }

        DateTime? Date { get; }

        /// <summary>
        /// The text the revision marks.
        /// </summary>
        string Text { get; }
    }
}
