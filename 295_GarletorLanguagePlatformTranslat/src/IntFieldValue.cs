/*
 * Holds one integer field value whose string form is read and written with the invariant culture,
 * so Parse accepts what GetValueString produces.
 */
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class IntFieldValue : FieldValue
	{
		public IntFieldValue()
		{
		}

		public IntFieldValue(string name)
			: base(name)
		{
		}

		public IntFieldValue(string name, int value)
			: base(name)
		{
			Value = value;
		}

		[DataMember]
		public int Value { get; set; }

		public override FieldValueType ValueType => FieldValueType.Integer;

		/// <summary>
		/// Add replaces the value rather than adding to it. With Value 5, Add("5") returns false,
		/// and Add("7") returns true and leaves Value at 7. A non-integer string makes Parse throw
		/// before Value changes.
		/// </summary>
		public override bool Add(string value)
		{
			int old = Value;
			Parse(value);
			return old != Value;
		}

		public override bool Merge(FieldValue other)
		{
			IntFieldValue i = other as IntFieldValue;
			if (i == null || i.Value == Value)
				return false;
			Value = i.Value;
			return true;
		}

		public override void Clear()
		{
			Value = 0;
		}

		public override FieldValue Duplicate()
		{
			return new IntFieldValue(Name, Value);
		}

		public override string GetValueString()
		{
			return Value.ToString(CultureInfo.InvariantCulture);
		}

		public override void Parse(string s)
		{
			Value = int.Parse(s, NumberStyles.Integer, CultureInfo.InvariantCulture);
		}
	}
}
