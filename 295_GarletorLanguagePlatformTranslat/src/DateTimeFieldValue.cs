/*
 * Holds one date-time field value. Add and Parse replace the value rather than accumulate, and
 * Merge copies the other date only when it differs.
 */
using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class DateTimeFieldValue : FieldValue
	{
		public DateTimeFieldValue()
		{
		}

		public DateTimeFieldValue(string name)
			: base(name)
		{
		}

		public DateTimeFieldValue(string name, DateTime value)
			: base(name)
		{
			Value = value;
		}

		[DataMember]
		public DateTime Value { get; set; }

		public override FieldValueType ValueType => FieldValueType.DateTime;

		public override bool Add(string value)
		{
			// The result tells whether the value changed, so adding the same date again returns
			// false. An unparsable string throws from DateTime.Parse.
			DateTime old = Value;
			Parse(value);
			return old != Value;
		}

		public override bool Merge(FieldValue other)
		{
			DateTimeFieldValue d = other as DateTimeFieldValue;
			if (d == null || d.Value == Value)
				return false;
			Value = d.Value;
			return true;
		}

		public override void Clear()
		{
			Value = default(DateTime);
		}

		public override FieldValue Duplicate()
		{
			return new DateTimeFieldValue(Name, Value);
		}

		public override string GetValueString()
		{
			// Only whole seconds are written, so a value with milliseconds does not equal the one
			// parsed back from this text.
			return Value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		public override void Parse(string s)
		{
			// Text without a zone is taken as UTC and zoned text is converted to UTC, so the
			// stored value is in UTC.
			Value = DateTime.Parse(s, CultureInfo.InvariantCulture, DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal);
		}
	}
}
