using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// The size of a paragraph unit's source as the native file states it (e.g. a word count a file format keeps).
    /// </summary>
    [Serializable]
    public class SourceCount : ICloneable
    {
        /// <summary>
        /// What the value counts.
        /// </summary>
        public enum CountUnit
        {
            Words,
            Characters,
            /// <summary>
            /// The names other callers give the two units.
            /// </summary>
            Word = Words,
            NumberOfWords = Words,
            Char = Characters,
            NumberOfCharacters = Characters
        }

        public SourceCount()
        {
        }

        public SourceCount(CountUnit unit, long value)
        {
            Unit = unit;
            Value = value;
        }

        public CountUnit Unit { get; set; }

        public long Value { get; set; }

        public object Clone() => new SourceCount(Unit, Value);
    }
}
