/*
 * Wraps one run of plain text. Equality, both hashes and ToString all come from Value, so two runs
 * count as the same exactly when their strings match ordinally.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core
{
	/// <summary>
	/// A run of plain text in a segment.
	/// </summary>
	[DataContract]
	public class Text : SegmentElement
	{
		public Text()
		{
		}

		public Text(string value)
		{
			Value = value;
		}

		[DataMember]
		public string Value { get; set; }

		public override SegmentElement Duplicate()
		{
			return new Text(Value);
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitText(this);
		}

		public override int GetWeakHashCode()
		{
			return Value == null ? 0 : Value.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			Text other = obj as Text;
			return other != null && string.Equals(Value, other.Value, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			// Equals the weak hash, because a text run has nothing that matching ignores.
			return GetWeakHashCode();
		}

		public override string ToString()
		{
			// A null Value prints as an empty string.
			return Value ?? string.Empty;
		}
	}
}
