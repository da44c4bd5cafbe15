using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A range in a segment, from one position to another (both included).
	/// </summary>
	[DataContract]
	public class SegmentRange
	{
		public SegmentRange()
		{
		}

		public SegmentRange(SegmentPosition from, SegmentPosition into)
		{
			From = from;
			Into = into;
		}

		/// <summary>
		/// A range of <paramref name="length"/> characters in one element.
		/// </summary>
		public SegmentRange(int index, int position, int length)
			: this(new SegmentPosition(index, position), new SegmentPosition(index, position + length - 1))
		{
		}

		[DataMember]
		public SegmentPosition From { get; set; }

		[DataMember]
		public SegmentPosition Into { get; set; }

		/// <summary>
		/// The number of characters covered when the range lies within one element; 0 otherwise.
		/// </summary>
		public int Length
		{
			get { return From != null && Into != null && From.Index == Into.Index ? Into.Position - From.Position + 1 : 0; }
		}

		public SegmentRange Duplicate()
		{
			return new SegmentRange(From?.Duplicate(), Into?.Duplicate());
		}

		public override bool Equals(object obj)
		{
			SegmentRange other = obj as SegmentRange;
			return other != null && Equals(From, other.From) && Equals(Into, other.Into);
		}

		public override int GetHashCode()
		{
			return (From == null ? 0 : From.GetHashCode()) * 31 ^ (Into == null ? 0 : Into.GetHashCode());
		}

		public override string ToString()
		{
			return "[" + From + "-" + Into + "]";
		}
	}
}
