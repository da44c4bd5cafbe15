/*
 * A field value holding one string; Add, Merge and Parse overwrite it, and Add and Merge report
 * whether the text changed.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class SingleStringFieldValue : FieldValue
	{
		public SingleStringFieldValue()
		{
		}

		public SingleStringFieldValue(string name)
			: base(name)
		{
		}

		public SingleStringFieldValue(string name, string value)
			: base(name)
		{
			Value = value;
		}

		[DataMember]
		public string Value { get; set; }

		public override FieldValueType ValueType => FieldValueType.SingleString;

		public override bool Add(string value)
		{
			// The comparison is ordinal and null-aware: null over null, or "a" over "a", reports
			// false, while "a" over "A" reports true.
			bool changed = !string.Equals(Value, value, StringComparison.Ordinal);
			Value = value;
			return changed;
		}

		public override bool Merge(FieldValue other)
		{
			SingleStringFieldValue s = other as SingleStringFieldValue;
			// A value of another type is refused with false; a null string from a matching value
			// still overwrites this one.
			return s != null && Add(s.Value);
		}

		public override void Clear()
		{
			Value = null;
		}

		public override FieldValue Duplicate()
		{
			return new SingleStringFieldValue(Name, Value);
		}

		public override string GetValueString()
		{
			return Value;
		}

		public override void Parse(string s)
		{
			Value = s;
		}
	}
}
