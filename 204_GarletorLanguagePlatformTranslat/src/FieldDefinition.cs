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

		public string Name { get; set; }

		public FieldValueType ValueType { get; set; }

		public bool IsPicklist => ValueType == FieldValueType.SinglePicklist || ValueType == FieldValueType.MultiplePicklist;

		public PicklistItemDefinitionCollection PicklistItems { get; }

		/// <summary>
		/// The names of the picklist items, in their order.
		/// </summary>
		public IList<string> PicklistItemNames => PicklistItems.Select(item => item.Name).ToList();
	}
}
