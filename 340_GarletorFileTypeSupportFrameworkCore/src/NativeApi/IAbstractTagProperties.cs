using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// Properties of inline tags.
    /// </summary>
    public interface IAbstractTagProperties : IAbstractBasicTagProperties
    {
        TagId TagId { get; set; }

        /// <summary>
        /// True when the editor may hide the tag.
        /// </summary>
        bool CanHide { get; set; }

        /// <summary>
        /// True when the tag is a soft line break.
        /// </summary>
        bool IsSoftBreak { get; set; }

        /// <summary>
        /// True when the tag separates words.
        /// </summary>
        bool IsWordStop { get; set; }

        /// <summary>
        /// The parts of the tag content that are localizable.
        /// </summary>
        IEnumerable<ISubSegmentProperties> LocalizableContent { get; }

        bool HasLocalizableContent { get; }

        void AddSubSegment(ISubSegmentProperties subSegment);

        void RemoveSubSegment(ISubSegmentProperties subSegment);

        void ClearSubSegments();
    }
}
