using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.Core.Tokenization
{
	/// <summary>
	/// A number, with the value it was read as.
	/// </summary>
	[DataContract]
	public class NumberToken : Token
	{
		public NumberToken()
		{
		}

		public NumberToken(string text, double value)
			: base(text)
		{
			Value = value;
		}

		[DataMember]
		public double Value { get; set; }

		public override TokenType Type => TokenType.Number;

		public override bool IsPlaceable => true;

		public override bool IsSubstitutable => true;

		/// <summary>
		/// The value written in the number format of <paramref name="culture"/>, with as many
		/// decimals as the token's own text has.
		/// </summary>
		public virtual string Localize(CultureInfo culture)
		{
			// The decimals are counted in the number as written (a measurement's text also holds
			// its unit); a last separator followed by exactly three digits groups thousands.
			int decimals = 0;
			string number = Text ?? string.Empty;
			int end = 0;
			while (end < number.Length && (char.IsDigit(number[end]) || number[end] == '.' || number[end] == ','))
				end++;
			number = number.Substring(0, end);
			int sep = number.LastIndexOfAny(new[] { '.', ',' });
			if (sep >= 0 && number.Length - sep - 1 != 3)
				decimals = number.Length - sep - 1;
			return Value.ToString("N" + decimals.ToString(CultureInfo.InvariantCulture), culture ?? CultureInfo.InvariantCulture);
		}

		public override SegmentElement Duplicate()
		{
			return CopySpanTo(new NumberToken(Text, Value));
		}

		public override void AcceptSegmentElementVisitor(ISegmentElementVisitor visitor)
		{
			visitor.VisitNumberToken(this);
		}

		public override bool Equals(object obj)
		{
			NumberToken other = obj as NumberToken;
			return other != null && other.GetType() == GetType() && other.Value.Equals(Value);
		}

		public override int GetHashCode()
		{
			return Value.GetHashCode();
		}

		public override int GetWeakHashCode()
		{
			return Value.GetHashCode();
		}
	}
}
