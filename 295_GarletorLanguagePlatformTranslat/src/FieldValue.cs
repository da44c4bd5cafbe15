using System;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The value of one field of a translation unit.
	/// </summary>
	[DataContract]
	[KnownType(typeof(SingleStringFieldValue))]
	[KnownType(typeof(MultipleStringFieldValue))]
	[KnownType(typeof(DateTimeFieldValue))]
	[KnownType(typeof(IntFieldValue))]
	[KnownType(typeof(SinglePicklistFieldValue))]
	[KnownType(typeof(MultiplePicklistFieldValue))]
	public abstract class FieldValue
	{
		protected FieldValue()
		{
		}

		protected FieldValue(string name)
		{
			Name = name;
		}

		[DataMember]
		public string Name { get; set; }

		public abstract FieldValueType ValueType { get; }

		/// <summary>
		/// Adds a value given as text; single-valued fields replace their value. Returns whether the
		/// value changed.
		/// </summary>
		public abstract bool Add(string value);

		/// <summary>
		/// Takes over the values of another value of the same field; returns whether anything changed.
		/// </summary>
		public abstract bool Merge(FieldValue other);

		/// <summary>
		/// Removes the values the other value holds; returns whether anything changed.
		/// </summary>
		public virtual bool Substract(FieldValue other)
		{
			return false;
		}

		public abstract void Clear();

		public abstract FieldValue Duplicate();

		/// <summary>
		/// The value as text, as filters and exports write it.
		/// </summary>
		public abstract string GetValueString();

		/// <summary>
		/// Reads the value from text written by <see cref="GetValueString"/>.
		/// </summary>
		public abstract void Parse(string s);

		public override bool Equals(object obj)
		{
			FieldValue other = obj as FieldValue;
			return other != null && other.ValueType == ValueType
				&& string.Equals(other.Name, Name, StringComparison.OrdinalIgnoreCase)
				&& string.Equals(other.GetValueString(), GetValueString(), StringComparison.Ordinal);
		}

		public override int GetHashCode()
		{
			return (Name ?? string.Empty).ToLowerInvariant().GetHashCode() ^ (int)ValueType;
		}

		/// <summary>
		/// The value as text (<see cref="GetValueString"/>), as callers parse it back.
		/// </summary>
		public override string ToString()
		{
			return GetValueString();
		}
	}
}
