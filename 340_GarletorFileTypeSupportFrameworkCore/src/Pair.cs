/*
 * Holds two settable values, such as SniffInfo's detected encoding with its detection level;
 * equality and hashing compare both values with their default comparers.
 */
using System;
using System.Collections.Generic;

namespace Garletor.FileTypeSupport.Framework
{
    /// <summary>
    /// Two values kept together.
    /// </summary>
    [Serializable]
    public class Pair<TFirst, TSecond> : IEquatable<Pair<TFirst, TSecond>>
    {
        public Pair()
        {
        }

        public Pair(TFirst first, TSecond second)
        {
            First = first;
            Second = second;
        }

        public TFirst First { get; set; }

        public TSecond Second { get; set; }

        public bool Equals(Pair<TFirst, TSecond> other)
        {
            // A null other is never equal, and a null part only equals a null part.
            return other != null
                && EqualityComparer<TFirst>.Default.Equals(First, other.First)
                && EqualityComparer<TSecond>.Default.Equals(Second, other.Second);
        }

        public override bool Equals(object obj) => Equals(obj as Pair<TFirst, TSecond>);

        public override int GetHashCode()
        {
            // Multiplying the first hash by 397 before the XOR usually makes (a, b) and (b, a)
            // hash differently; null parts count as 0.
            return (First == null ? 0 : EqualityComparer<TFirst>.Default.GetHashCode(First)) * 397
                ^ (Second == null ? 0 : EqualityComparer<TSecond>.Default.GetHashCode(Second));
        }

        public override string ToString() => $"({First}, {Second})";
    }
}
