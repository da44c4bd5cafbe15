/*
 * Holds an ordered list of distinct, non-null strings as one field value and converts it to and
 * from quoted, comma-separated text. Every way in (the constructor, the Values setter, Merge and
 * Parse) goes through Add, which drops nulls and duplicates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	[DataContract]
	public class MultipleStringFieldValue : FieldValue
	{
		[DataMember]
		private List<string> _values = new List<string>();

		public MultipleStringFieldValue()
		{
		}

		public MultipleStringFieldValue(string name)
			: base(name)
		{
		}

		public MultipleStringFieldValue(string name, IEnumerable<string> values)
			: base(name)
		{
			foreach (string v in values)
				Add(v);
		}

		public IEnumerable<string> Values
		{
			get { return _values; }
			set
			{
				// A null assignment leaves the list empty, and duplicates in the new sequence keep
				// only their first occurrence.
				_values = new List<string>();
				if (value != null)
					foreach (string v in value)
						Add(v);
			}
		}

		public int Count => _values.Count;

		public override FieldValueType ValueType => FieldValueType.MultipleString;

		public bool HasValue(string value)
		{
			return _values.Contains(value);
		}

		public override bool Add(string value)
		{
			if (value == null || _values.Contains(value))
				return false;
			_values.Add(value);
			return true;
		}

		public bool Remove(string value)
		{
			return _values.Remove(value);
		}

		public override bool Merge(FieldValue other)
		{
			MultipleStringFieldValue m = other as MultipleStringFieldValue;
			bool changed = false;
			if (m != null)
				foreach (string v in m._values)
					changed |= Add(v);
			return changed;
		}

		public override bool Substract(FieldValue other)
		{
			MultipleStringFieldValue m = other as MultipleStringFieldValue;
			bool changed = false;
			if (m != null)
				foreach (string v in m._values)
					changed |= Remove(v);
			return changed;
		}

		public override void Clear()
		{
			_values.Clear();
		}

		public override FieldValue Duplicate()
		{
			return new MultipleStringFieldValue(Name, _values);
		}

		/// <summary>
		/// The values, each in double quotes (a quote or backslash in a value escaped with a
		/// backslash), separated by commas.
		/// </summary>
		public override string GetValueString()
		{
			// For the values a and b"c, the result is "a", "b\"c", which Parse turns back into the
			// same two values.
			return string.Join(", ", _values.Select(v => "\"" + v.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""));
		}

		public override void Parse(string s)
		{
			// Because the list is cleared first, a FormatException leaves only the values read
			// before the bad one.
			_values.Clear();
			if (string.IsNullOrEmpty(s))
				return;
			int p = 0;
			while (p < s.Length)
			{
				// Any run of spaces and commas separates values, so "a",,"b" reads as a and b, and
				// a string made only of separators gives no values.
				while (p < s.Length && (s[p] == ' ' || s[p] == ','))
					p++;
				if (p >= s.Length)
					break;
				if (s[p] != '"')
					throw new FormatException("Expected a quoted value: " + s);
				p++;
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				while (p < s.Length && s[p] != '"')
				{
					// A backslash keeps the next character literally, so \n yields n. A backslash
					// just before the end is kept as itself, and the missing closing quote then
					// throws.
					if (s[p] == '\\' && p + 1 < s.Length)
						p++;
					sb.Append(s[p++]);
				}
				if (p >= s.Length)
					throw new FormatException("Unterminated value: " + s);
				p++;
				Add(sb.ToString());
			}
		}
	}
}
