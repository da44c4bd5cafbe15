using System;
using System.Globalization;
using System.Runtime.Serialization;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The definition of a translation unit field: its name, value type and, for picklists, its values.
	/// </summary>
	[DataContract]
	[KnownType(typeof(PicklistField))]
	public class Field
	{
		/// <summary>
		/// Names of the system fields, which a filter or edit script may read under these names.
		/// </summary>
		public static readonly string[] SystemFieldNames = { "crd", "cru", "chd", "chu", "usd", "usu", "usc", "src", "trg", "sourceplainlength", "targetplainlength" };

		/// <summary>
		/// The name under which a unit's text context may be named in edit scripts, though no
		/// field of that name is defined.
		/// </summary>
		public const string TextContextFieldName = "TextContext";

		/// <summary>
		/// The name of the field that holds a unit's structure contexts (a multiple string field).
		/// </summary>
		public const string StructureContextFieldName = "StructureContext";

		public Field()
		{
		}

		public Field(string name, FieldValueType valueType)
		{
			Name = name;
			ValueType = valueType;
		}

		public Field(Field other)
		{
			Name = other.Name;
			ValueType = other.ValueType;
			ResourceId = other.ResourceId;
		}

		/// <summary>
		/// A field of the type: a <see cref="PicklistField"/> for picklist types.
		/// </summary>
		public static Field Create(string name, FieldValueType valueType)
		{
			return valueType == FieldValueType.SinglePicklist || valueType == FieldValueType.MultiplePicklist
				? new PicklistField(name, valueType)
				: new Field(name, valueType);
		}

		/// <summary>
		/// A copy of the field, of the same kind.
		/// </summary>
		public virtual Field Duplicate()
		{
			return new Field(this);
		}

		[DataMember]
		public string Name { get; set; }

		[DataMember]
		public FieldValueType ValueType { get; set; }

		[DataMember]
		public PersistentObjectToken ResourceId { get; set; }

		public bool IsPicklist => ValueType == FieldValueType.SinglePicklist || ValueType == FieldValueType.MultiplePicklist;

		public bool IsMultipleValue => ValueType == FieldValueType.MultipleString || ValueType == FieldValueType.MultiplePicklist;

		public static bool IsSystemFieldName(string name)
		{
			return name != null && Array.IndexOf(SystemFieldNames, name.ToLower(CultureInfo.InvariantCulture)) >= 0;
		}

		/// <summary>
		/// A field name is valid when it is not empty, has no double quotes and is not taken by a system field.
		/// </summary>
		public static bool IsValidName(string name)
		{
			return !string.IsNullOrWhiteSpace(name) && name.IndexOf('"') < 0 && !IsSystemFieldName(name);
		}

		/// <summary>
		/// Makes an empty value of this field's type.
		/// </summary>
		public FieldValue CreateValue()
		{
			switch (ValueType)
			{
				case FieldValueType.SingleString: return new SingleStringFieldValue(Name);
				case FieldValueType.MultipleString: return new MultipleStringFieldValue(Name);
				case FieldValueType.DateTime: return new DateTimeFieldValue(Name);
				case FieldValueType.SinglePicklist: return new SinglePicklistFieldValue(Name);
				case FieldValueType.MultiplePicklist: return new MultiplePicklistFieldValue(Name);
				case FieldValueType.Integer: return new IntFieldValue(Name);
				default: throw new InvalidOperationException("Unknown field value type " + ValueType);
			}
		}

		public override string ToString()
		{
			return Name + " (" + ValueType + ")";
		}
	}
}
