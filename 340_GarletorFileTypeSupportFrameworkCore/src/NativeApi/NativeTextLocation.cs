using System;

namespace Garletor.FileTypeSupport.Framework.NativeApi
{
    /// <summary>
    /// A position in a native file: a line and an offset in it (both from 1).
    /// </summary>
    [Serializable]
    public class NativeTextLocation : ICloneable
    {
        public NativeTextLocation()
        {
        }

        public NativeTextLocation(int line, int offset)
        {
            Line = line;
            Offset = offset;
        }

        public int Line { get; set; }

        public int Offset { get; set; }

        public object Clone() => new NativeTextLocation(Line, Offset);

        public override bool Equals(object obj) => obj is NativeTextLocation other && other.Line == Line && other.Offset == Offset;

        public override int GetHashCode() => Line * 397 ^ Offset;

        public override string ToString() => $"{Line}:{Offset}";
    }
}
