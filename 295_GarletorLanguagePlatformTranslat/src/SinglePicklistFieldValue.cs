/*
 * A field value holding at most one picklist item; Add, Merge and Parse replace that item with a
 * fresh one made from a name, so the latest call wins.
 */
using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class SinglePicklistFieldValue : FieldValue
	{
		public SinglePicklistFieldValue()
		{
		}

		public SinglePicklistFieldValue(string name)
			: base(name)
		{
		}

		public SinglePicklistFieldValue(string name, PicklistItem value)
			: base(name)
		{
			Value = value;
		}

		[DataMember]
		public PicklistItem Value { get; set; }

		public override FieldValueType ValueType => FieldValueType.SinglePicklist;

		public override bool Add(string value)
		{
			// Reports a change when there was no item or the names differ by ordinal comparison;
			// the item is replaced even when nothing changed, and the new item carries only the
			// name, with no ID or ResourceId.
			bool changed = Value == null || !string.Equals(Value.Name, value, StringComparison.Ordinal);
			Value = new PicklistItem(value);
			return changed;
		}

		public override bool Merge(FieldValue other)
		{
			SinglePicklistFieldValue s = other as SinglePicklistFieldValue;
			return s != null && s.Value != null && Add(s.Value.Name);
		}

		public override void Clear()
		{
			Value = null;
		}

		public override FieldValue Duplicate()
		{
			return new SinglePicklistFieldValue(Name, Value == null ? null : new PicklistItem(Value));
		}

		public override string GetValueString()
		{
			return Value?.Name;
		}

		public override void Parse(string s)
		{
			Value = s == null ? null : new PicklistItem(s);
		}
	}
}
