/*
 * Holds what a placeholder tag adds to the data every tag has: its text equivalent, its
 * segmentation hint and whether it is breakable white space. Equality takes all three into
 * account.
 */
using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of a placeholder tag.
    /// </summary>
    [Serializable]
    public class PlaceholderTagProperties : AbstractTagProperties, IPlaceholderTagProperties
    {
        public PlaceholderTagProperties()
        {
        }

        public PlaceholderTagProperties(string tagContent)
        {
            TagContent = tagContent;
        }

        public string TextEquivalent { get; set; }

        /// <summary>
        /// False for both a null and an empty text equivalent.
        /// </summary>
        public bool HasTextEquivalent => !string.IsNullOrEmpty(TextEquivalent);

        public SegmentationHint SegmentationHint { get; set; }

        public bool IsBreakableWhiteSpace { get; set; }

        public override bool Equals(object obj)
        {
            return base.Equals(obj) && obj is PlaceholderTagProperties other && other.TextEquivalent == TextEquivalent
                && other.SegmentationHint == SegmentationHint && other.IsBreakableWhiteSpace == IsBreakableWhiteSpace;
        }

        /// <summary>
        /// The hash uses only the base fields, so objects that differ only in the fields added here
        /// share a hash and are told apart by Equals.
        /// </summary>
        public override int GetHashCode() => base.GetHashCode();
    }
}
