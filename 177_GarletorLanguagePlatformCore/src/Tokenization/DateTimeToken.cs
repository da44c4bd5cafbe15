/*
 * Holds a recognized date or time together with its parsed DateTime. The constructor accepts only
 * the Date or Time kind. That kind decides the format used to localize the value. Equality uses
 * the kind and the value, not the source text, so two spellings parsed to the same value compare
 * equal.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A date or a time, with the value it was read as.
	/// </summary>
	[DataContract]
	public class DateTimeToken : Token
	{
		/// <summary>
		/// Serialized directly because Type has no setter. The parameterless constructor leaves it
		/// at Unknown until deserialization fills it.
		/// </summary>
		[DataMember]
		private TokenType _type;

		public DateTimeToken()
		{
		}

		public DateTimeToken(string text, DateTime value, TokenType type)
			: base(text)
		{
			if (type != TokenType.Date && type != TokenType.Time)
				throw new ArgumentException("A date-time token is a date or a time", nameof(type));
			Value = value;
			_type = type;
		}

		[DataMember]
		public DateTime Value { get; set; }

		public override TokenType Type => _type;

		public bool IsDate => _type == TokenType.Date;

		public override bool IsPlaceable => true;

		public override bool IsSubstitutable => true;

		/// <summary>
		/// The value in the short date or time pattern of <paramref name="culture"/>.
		/// </summary>
		public string Localize(CultureInfo culture)
		{
			// Standard format "d" gives the culture's short date and "t" its short time. A null
			// culture falls back to the invariant culture.
			return Value.ToString(IsDate ? "d" : "t", culture ?? CultureInfo.InvariantCulture);
		}

		public override SegmentElement Duplicate()
		{
			return CopySpanTo(new DateTimeToken(Text, Value, _type));
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitDateTimeToken(this);
		}

		public override bool Equals(object obj)
		{
			DateTimeToken other = obj as DateTimeToken;
			return other != null && other._type == _type && other.Value == Value;
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode() ^ (int)_type;
		}

		public override int GetWeakHashCode()
		{
			// Leaves out the kind, so a date and a time holding the same DateTime share a weak
			// hash.
			return Value.GetHashCode();
		}
	}
}
