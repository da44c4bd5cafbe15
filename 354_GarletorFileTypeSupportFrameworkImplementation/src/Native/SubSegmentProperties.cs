using System;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Framework.Native
{
    /// <summary>
    /// A localizable part of a tag's content: where it starts and how long it is, with its contexts.
    /// </summary>
    [Serializable]
    public class SubSegmentProperties : ISubSegmentProperties
    {
        public SubSegmentProperties(int startOffset, int length)
        {
            StartOffset = startOffset;
            Length = length;
        }

        public int StartOffset { get; set; }

        public int Length { get; set; }

        public IContextProperties Contexts { get; set; }

        public object Clone()
        {
            return new SubSegmentProperties(StartOffset, Length) { Contexts = (IContextProperties)Contexts?.Clone() };
        }

        public override bool Equals(object obj) => obj is SubSegmentProperties other && other.StartOffset == StartOffset && other.Length == Length;

        public override int GetHashCode() => StartOffset * 397 ^ Length;
    }
}
