/*
 * Adds formatting and a segmentation hint to the data every tag has, and takes both into copying
 * and equality.
 */
using System;
using Garletor.FileTypeSupport.Framework.Formatting;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// Properties of the start tag of a tag pair, with the formatting the pair applies to its content.
    /// </summary>
    [Serializable]
    public class StartTagProperties : AbstractTagProperties, IStartTagProperties
    {
        public StartTagProperties()
        {
        }

        public StartTagProperties(string tagContent)
        {
            TagContent = tagContent;
        }

        public IFormattingGroup Formatting { get; set; }

        public SegmentationHint SegmentationHint { get; set; }

        public override object Clone()
        {
            var clone = (StartTagProperties)base.Clone();
            // The formatting group is cloned so the copy's formatting can change without affecting
            // this tag; null stays null.
            clone.Formatting = (IFormattingGroup)Formatting?.Clone();
            return clone;
        }

        public override bool Equals(object obj)
        {
            // The static object.Equals treats two null formattings as equal and a single null as
            // different before it calls Equals on the groups.
            return base.Equals(obj) && obj is StartTagProperties other && Equals(other.Formatting, Formatting)
                && other.SegmentationHint == SegmentationHint;
        }

        public override int GetHashCode() => base.GetHashCode();
    }
}
