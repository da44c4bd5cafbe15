using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The fields a translation memory defines, looked up by name (without regard to case) or id.
	/// </summary>
	[DataContract]
	public class FieldDefinitions : IEnumerable<Field>
	{
		[DataMember]
		private List<Field> _fields = new List<Field>();

		public FieldDefinitions()
		{
		}

		public FieldDefinitions(IEnumerable<Field> fields)
		{
			foreach (Field f in fields)
				Add(f.Duplicate());
		}

		public int Count => _fields.Count;

		public Field this[int index] => _fields[index];

		public Field this[string name] => Lookup(name);

		public Field Lookup(string name)
		{
			return _fields.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public Field Lookup(int id)
		{
			return _fields.FirstOrDefault(f => f.ResourceId != null && f.ResourceId.Id == id);
		}

		public Field Lookup(Guid guid)
		{
			return _fields.FirstOrDefault(f => f.ResourceId != null && f.ResourceId.Guid == guid);
		}

		public bool Exists(string name)
		{
			return Lookup(name) != null;
		}

		public Field Add(Field field)
		{
			if (field == null)
				throw new ArgumentNullException(nameof(field));
			if (Exists(field.Name))
				throw new ArgumentException("A field of this name is already defined: " + field.Name);
			_fields.Add(field);
			return field;
		}

		public bool Remove(string name)
		{
			Field f = Lookup(name);
			return f != null && _fields.Remove(f);
		}

		public void Clear()
		{
			_fields.Clear();
		}

		public IEnumerator<Field> GetEnumerator()
		{
			return _fields.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
