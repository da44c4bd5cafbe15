using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.BilingualApi
{
    /// <summary>
    /// A tag (placeholder or tag pair) in bilingual content.
    /// </summary>
    public interface IAbstractTag : IAbstractMarkupData
    {
        /// <summary>
        /// The properties of the tag (for a tag pair: those of its start tag).
        /// </summary>
        IAbstractTagProperties TagProperties { get; }

        /// <summary>
        /// References to the paragraph units that hold the localizable content of the tag.
        /// </summary>
        IEnumerable<ISubSegmentReference> SubSegments { get; }

        /// <summary>
        /// True when the tag has sub-segment references.
        /// </summary>
        bool HasSubSegmentReferences { get; }

        void AddSubSegmentReference(ISubSegmentReference subSegmentReference);

        void AddSubSegmentReferences(IEnumerable<ISubSegmentReference> subSegmentReferences);

        void RemoveSubSegmentReference(ISubSegmentReference subSegmentReference);

        void ClearSubSegmentReferences();
    }
}
