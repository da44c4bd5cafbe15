/*
 * Holds the segment containers that changed in a document and gives callers their segments, cloned
 * into a new list each time the getter is read.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.DesktopEditor.EditorApi;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudioAutomation.IntegrationApi
{
	/// <summary>
	/// Represents event arguments for document content changed event.
	/// </summary>
	public class DocumentContentEventArgs : DocumentEventArgs
	{
        internal DocumentContentEventArgs(IStudioDocument document, ICollection<ISegmentContainerNode> changedSegments)
            : base(document)
        {
            ChangedSegments = changedSegments;
        }

		/// <summary>
		/// changed segments.
		/// </summary>
		public IEnumerable<ISegment> Segments
		{
			get
            {
                // ToList runs the clones at once, so the result does not re-clone each time it is
                // enumerated; an empty collection yields an empty list.
                return ChangedSegments.Select(cs =>
                {
                    return (ISegment)cs.Segment.Clone();
                })
                .ToList();
            }
		}

        /// <summary>
        /// Raw containers stay internal; outside callers see only the clones from Segments.
        /// </summary>
        internal ICollection<ISegmentContainerNode> ChangedSegments { get; private set; }
    }
}
