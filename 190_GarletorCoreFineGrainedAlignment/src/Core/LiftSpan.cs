namespace Garletor.Core.FineGrainedAlignment.Core
{
	/// <summary>
	/// A run of tokens in a segment: its first token's index and its number of tokens. The end index is
	/// that of its last token (start + length - 1).
	/// </summary>
	public class LiftSpan
	{
		public LiftSpan(short startIndex, short length)
		{
			StartIndex = startIndex;
			Length = length;
		}

		public LiftSpan(LiftSpan other)
			: this(other.StartIndex, other.Length)
		{
		}

		public short StartIndex { get; set; }

		public short Length { get; set; }

		public short EndIndex => (short)(StartIndex + Length - 1);

		/// <summary>
		/// Whether every token of the other span lies in this one.
		/// </summary>
		public bool Covers(LiftSpan other)
		{
			return other != null && other.Length > 0 && other.StartIndex >= StartIndex && other.EndIndex <= EndIndex;
		}

		/// <summary>
		/// Whether the spans share at least one token.
		/// </summary>
		public bool Overlaps(LiftSpan other)
		{
			return other != null && other.Length > 0 && Length > 0 && other.StartIndex <= EndIndex && StartIndex <= other.EndIndex;
		}

		public override bool Equals(object obj)
		{
			LiftSpan other = obj as LiftSpan;
			return other != null && other.StartIndex == StartIndex && other.Length == Length;
		}

		public override int GetHashCode()
		{
			return (StartIndex << 16) ^ Length;
		}

		public override string ToString()
		{
			return "[" + StartIndex + ".." + EndIndex + "]";
		}
	}
}
