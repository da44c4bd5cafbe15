/*
 * Adds inline-tag settings to the basic tag properties, along with a list of localizable
 * sub-segments that the object owns. Cloning deep-copies that list, and equality compares it item
 * by item in order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of inline tags: the tag id, how the editor treats the tag and the localizable parts of its content.
    /// </summary>
    [Serializable]
    public abstract class AbstractTagProperties : AbstractBasicTagProperties, IAbstractTagProperties
    {
        /// <summary>
        /// Clone replaces this whole list, so a clone never shares it with its original.
        /// </summary>
        private List<ISubSegmentProperties> _localizableContent = new List<ISubSegmentProperties>();

        public TagId TagId { get; set; }

        public bool CanHide { get; set; }

        public bool IsSoftBreak { get; set; }

        public bool IsWordStop { get; set; }

        public IEnumerable<ISubSegmentProperties> LocalizableContent => _localizableContent;

        public bool HasLocalizableContent => _localizableContent.Count > 0;

        public void AddSubSegment(ISubSegmentProperties subSegment)
        {
            // A null sub-segment is refused here, so no element of the list is null; Clone relies
            // on that when it calls Clone on each one.
            _localizableContent.Add(subSegment ?? throw new ArgumentNullException(nameof(subSegment)));
        }

        public void RemoveSubSegment(ISubSegmentProperties subSegment) => _localizableContent.Remove(subSegment);

        public void ClearSubSegments() => _localizableContent.Clear();

        public override object Clone()
        {
            var clone = (AbstractTagProperties)base.Clone();
            // The base MemberwiseClone copies only the list reference, so without this line,
            // adding a sub-segment to the clone would also change the original.
            clone._localizableContent = _localizableContent.Select(s => (ISubSegmentProperties)s.Clone()).ToList();
            return clone;
        }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && obj is AbstractTagProperties other && other.TagId == TagId
                && other.CanHide == CanHide && other.IsSoftBreak == IsSoftBreak && other.IsWordStop == IsWordStop
                && other._localizableContent.SequenceEqual(_localizableContent);
        }

        /// <summary>
        /// Hashes the tag content only; objects that are equal here have equal tag content, so the
        /// hash stays consistent with Equals.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
    }
}
