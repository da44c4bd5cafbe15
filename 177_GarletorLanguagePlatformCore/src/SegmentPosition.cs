/*
 * Identifies a point in a segment by element index and character offset. Ordering, equality and
 * hashing all use the same two numbers.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A position in a segment: the index of an element and a character offset in it.
	/// </summary>
	[DataContract]
	public class SegmentPosition : IComparable<SegmentPosition>
	{
		public SegmentPosition()
		{
		}

		public SegmentPosition(int index, int position)
		{
			Index = index;
			Position = position;
		}

		[DataMember]
		public int Index { get; set; }

		[DataMember]
		public int Position { get; set; }

		public SegmentPosition Duplicate()
		{
			return new SegmentPosition(Index, Position);
		}

		public int CompareTo(SegmentPosition other)
		{
			// Orders by element first and by offset second, so 1:9 sorts before 2:0.
			int c = Index.CompareTo(other.Index);
			return c != 0 ? c : Position.CompareTo(other.Position);
		}

		public override bool Equals(object obj)
		{
			SegmentPosition other = obj as SegmentPosition;
			return other != null && other.Index == Index && other.Position == Position;
		}

		public override int GetHashCode()
		{
			// Shifts the index 16 bits and XORs in the offset, so 2:5 gives 131072 ^ 5 = 131077.
			// Offsets of 65536 or more reach the index bits, which can only make hashes collide.
			return (Index << 16) ^ Position;
		}

		public override string ToString()
		{
			return Index + ":" + Position;
		}
	}
}
