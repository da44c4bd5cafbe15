using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The field values of a translation unit, one a field, looked up by name without regard to case.
	/// </summary>
	[DataContract]
	public class FieldValues : IEnumerable<FieldValue>
	{
		[DataMember]
		private List<FieldValue> _values = new List<FieldValue>();

		public FieldValues()
		{
		}

		public FieldValues(FieldValues other)
		{
			foreach (FieldValue v in other)
				_values.Add(v.Duplicate());
		}

		public int Count => _values.Count;

		/// <summary>
		/// The values, one a field.
		/// </summary>
		public IList<FieldValue> Values => _values;

		public FieldValue this[string name] => Lookup(name);

		public FieldValue Lookup(string name)
		{
			return _values.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		/// <summary>
		/// Whether the set holds a value of the named field.
		/// </summary>
		public bool Exists(string name)
		{
			return Lookup(name) != null;
		}

		/// <summary>
		/// Adds the value, replacing a value of the same field.
		/// </summary>
		public void Add(FieldValue value)
		{
			if (value == null)
				throw new ArgumentNullException(nameof(value));
			Remove(value.Name);
			_values.Add(value);
		}

		public bool Remove(string name)
		{
			return _values.RemoveAll(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase)) > 0;
		}

		/// <summary>
		/// Takes over the values of another set: values of fields not here are added, values of
		/// fields here are merged. Returns whether anything changed.
		/// </summary>
		public bool Merge(FieldValues other)
		{
			bool changed = false;
			if (other == null)
				return false;
			foreach (FieldValue v in other)
			{
				FieldValue mine = Lookup(v.Name);
				if (mine == null)
				{
					_values.Add(v.Duplicate());
					changed = true;
				}
				else
				{
					changed |= mine.Merge(v);
				}
			}
			return changed;
		}

		/// <summary>
		/// Replaces the values of the fields the other set has; returns whether anything changed.
		/// </summary>
		public bool Assign(FieldValues other)
		{
			bool changed = false;
			if (other == null)
				return false;
			foreach (FieldValue v in other)
			{
				FieldValue mine = Lookup(v.Name);
				if (mine == null || !mine.Equals(v))
				{
					Add(v.Duplicate());
					changed = true;
				}
			}
			return changed;
		}

		public void Clear()
		{
			_values.Clear();
		}

		public FieldValues Duplicate()
		{
			return new FieldValues(this);
		}

		public IEnumerator<FieldValue> GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
