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

		/// <summary>
		/// Takes the field out; one the memory holds already (it has a resource id) is listed in
		/// <see cref="RemovedFields"/>, so that changing the memory with these definitions deletes it there.
		/// </summary>
		public bool Remove(string name)
		{
			Field f = Lookup(name);
			if (f == null || !_fields.Remove(f))
				return false;
			if (f.ResourceId != null)
				(_removedFields ?? (_removedFields = new List<Field>())).Add(f);
			return true;
		}

		[DataMember]
		private List<Field> _removedFields;

		/// <summary>The fields the memory holds that were taken out of these definitions (see <see cref="Remove"/>).</summary>
		public IEnumerable<Field> RemovedFields => _removedFields ?? Enumerable.Empty<Field>();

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
