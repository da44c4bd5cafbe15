/*
 * Extends the number token with a unit label. It reports the Measurement type and localizes as the
 * number, a space, then the label. Tokens compare by value and label.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A number with a unit of measurement, such as "12 kg".
	/// </summary>
	[DataContract]
	public class MeasureToken : NumberToken
	{
		public MeasureToken()
		{
		}

		public MeasureToken(string text, double value, string unitString)
			: base(text, value)
		{
			UnitString = unitString;
		}

		[DataMember]
		public string UnitString { get; set; }

		public override TokenType Type => TokenType.Measurement;

		public override string Localize(CultureInfo culture)
		{
			// The base counts decimals only in the leading digits and separators. So "12.50 kg"
			// stops at the space, keeps two decimals and gives "12.50" before " kg" is appended.
			return base.Localize(culture) + " " + UnitString;
		}

		public override SegmentElement Duplicate()
		{
			return CopySpanTo(new MeasureToken(Text, Value, UnitString));
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitMeasureToken(this);
		}

		public override bool Equals(object obj)
		{
			MeasureToken other = obj as MeasureToken;
			return other != null && other.Value.Equals(Value) && string.Equals(other.UnitString, UnitString, StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			// Adds the unit to the number's hash. A null unit hashes like an empty one.
			return base.GetHashCode() ^ (UnitString ?? string.Empty).GetHashCode();
		}
	}
}
