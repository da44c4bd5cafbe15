/*
 * Keeps a list of picklist items in which no two share a name, with names compared ordinally. It
 * borrows MultipleStringFieldValue's quoted, comma-separated text for both its string form and its
 * parsing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class MultiplePicklistFieldValue : FieldValue
	{
		[DataMember]
		private List<PicklistItem> _values = new List<PicklistItem>();

		public MultiplePicklistFieldValue()
		{
		}

		public MultiplePicklistFieldValue(string name)
			: base(name)
		{
		}

		public MultiplePicklistFieldValue(string name, IEnumerable<PicklistItem> values)
			: base(name)
		{
			foreach (PicklistItem v in values)
				Add(v.Name);
		}

		/// <summary>
		/// Values is the stored list itself, so items added through it do not pass the name check
		/// in Add.
		/// </summary>
		public List<PicklistItem> Values => _values;

		public override FieldValueType ValueType => FieldValueType.MultiplePicklist;

		public bool HasValue(string name)
		{
			return _values.Any(v => string.Equals(v.Name, name, StringComparison.Ordinal));
		}

		public override bool Add(string value)
		{
			if (value == null || HasValue(value))
				return false;
			_values.Add(new PicklistItem(value));
			return true;
		}

		public bool Remove(string value)
		{
			return _values.RemoveAll(v => string.Equals(v.Name, value, StringComparison.Ordinal)) > 0;
		}

		public override bool Merge(FieldValue other)
		{
			MultiplePicklistFieldValue m = other as MultiplePicklistFieldValue;
			bool changed = false;
			if (m != null)
				foreach (PicklistItem v in m._values)
					changed |= Add(v.Name);
			return changed;
		}

		public override bool Substract(FieldValue other)
		{
			MultiplePicklistFieldValue m = other as MultiplePicklistFieldValue;
			bool changed = false;
			if (m != null)
				foreach (PicklistItem v in m._values)
					changed |= Remove(v.Name);
			return changed;
		}

		public override void Clear()
		{
			_values.Clear();
		}

		public override FieldValue Duplicate()
		{
			// The copy holds new items built from the names alone.
			return new MultiplePicklistFieldValue(Name, _values);
		}

		public override string GetValueString()
		{
			return new MultipleStringFieldValue(Name, _values.Select(v => v.Name)).GetValueString();
		}

		public override void Parse(string s)
		{
			MultipleStringFieldValue m = new MultipleStringFieldValue(Name);
			m.Parse(s);
			// Clearing comes after m.Parse, so input that makes it throw leaves the current items
			// in place.
			_values.Clear();
			foreach (string v in m.Values)
				Add(v);
		}
	}
}
