using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The definition of a field of a translation memory: its name and the type of its values, and for a
	/// picklist field the items that can be picked.
	/// </summary>
	public class FieldDefinition
	{
		public FieldDefinition()
		{
			Id = Guid.NewGuid();
			PicklistItems = new PicklistItemDefinitionCollection();
		}

		public FieldDefinition(string name, FieldValueType valueType)
			: this()
		{
			Name = name;
			ValueType = valueType;
		}

		public Guid Id { get; set; }

		/// <summary>
		/// Whether the field is not one a translation memory holds yet: false for a definition read from a memory's
		/// field.
		/// </summary>
		public bool IsNewObject { get; private set; } = true;

		public string Name { get; set; }

		public FieldValueType ValueType { get; set; }

		public bool IsPicklist => ValueType == FieldValueType.SinglePicklist || ValueType == FieldValueType.MultiplePicklist;

		public PicklistItemDefinitionCollection PicklistItems { get; }

		/// <summary>
		/// The names of the picklist items, in their order.
		/// </summary>
		public IList<string> PicklistItemNames => PicklistItems.Select(item => item.Name).ToList();

		/// <summary>A definition of a field of the same name, value type and picklist items, with an id of its own.</summary>
		public FieldDefinition Clone()
		{
			var clone = new FieldDefinition(Name, ValueType);
			foreach (PicklistItemDefinition item in PicklistItems)
			{
				clone.PicklistItems.Add(new PicklistItemDefinition(item.Name));
			}
			return clone;
		}

		/// <summary>The definition of a field as a translation memory holds it.</summary>
		public static explicit operator FieldDefinition(Field field)
		{
			if (field == null)
				return null;
			var definition = new FieldDefinition(field.Name, field.ValueType);
			if (field.ResourceId != null && field.ResourceId.Guid != Guid.Empty)
			{
				definition.Id = field.ResourceId.Guid;
				definition.IsNewObject = false;
			}
			if (field is PicklistField picklistField && picklistField.Picklist != null)
			{
				foreach (PicklistItem item in picklistField.Picklist)
				{
					definition.PicklistItems.Add(new PicklistItemDefinition(item.Name));
				}
			}
			return definition;
		}

		/// <summary>The field as a translation memory holds it: a picklist field for picklist types.</summary>
		public static implicit operator Field(FieldDefinition definition)
		{
			if (definition == null)
				return null;
			Field field = Field.Create(definition.Name, definition.ValueType);
			if (field is PicklistField picklistField)
			{
				foreach (PicklistItemDefinition item in definition.PicklistItems)
				{
					picklistField.Picklist.Add(item.Name);
				}
			}
			return field;
		}
	}
}
