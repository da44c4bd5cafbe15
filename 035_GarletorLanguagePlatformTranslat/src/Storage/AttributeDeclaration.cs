/*
 * Holds one field declaration of a memory: its id, name, guid, value type, owning memory id, and a
 * picklist that starts empty and is filled by the row readers.
 */
using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// A stored field of a translation memory, with its picklist values.
	/// </summary>
	internal class AttributeDeclaration
	{
		/// <summary>
		/// A new field gets id 0; SetResultsOrderAndAttributeIds later puts on the id that storage
		/// returns, matched by guid.
		/// </summary>
		public AttributeDeclaration(string name, Guid guid, FieldValueType type, int tmId)
			: this(0, name, guid, type, tmId)
		{
		}

		public AttributeDeclaration(int id, string name, Guid guid, FieldValueType type, int tmId)
		{
			Id = id;
			Name = name;
			Guid = guid;
			Type = type;
			TMId = tmId;
			Picklist = new List<PickValue>();
		}

		public int Id { get; set; }

		public string Name { get; set; }

		public Guid Guid { get; set; }

		public FieldValueType Type { get; set; }

		public int TMId { get; set; }

		public List<PickValue> Picklist { get; set; }

		/// <summary>
		/// GetAttributes loads picklist values only for these two types.
		/// </summary>
		public bool IsPicklistField => Type == FieldValueType.SinglePicklist || Type == FieldValueType.MultiplePicklist;
	}
}
