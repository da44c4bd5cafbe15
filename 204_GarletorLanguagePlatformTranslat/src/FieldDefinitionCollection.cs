using System.Collections.Generic;
using System.Collections.ObjectModel;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>
	/// The field definitions of a translation memory.
	/// </summary>
	public class FieldDefinitionCollection : Collection<FieldDefinition>
	{
		public void AddRange(IEnumerable<FieldDefinition> fields)
		{
			foreach (FieldDefinition field in fields)
			{
				Add(field);
			}
		}

		/// <summary>The definitions of a memory's fields as its service keeps them (a copy).</summary>
		public static implicit operator FieldDefinitionCollection(FieldDefinitions fields)
		{
			if (fields == null)
			{
				return null;
			}

			var collection = new FieldDefinitionCollection();
			foreach (Field field in fields)
			{
				collection.Add((FieldDefinition)field);
			}
			return collection;
		}

		/// <summary>The fields as the memory's service keeps them (a copy).</summary>
		public static implicit operator FieldDefinitions(FieldDefinitionCollection collection)
		{
			if (collection == null)
			{
				return null;
			}

			var fields = new FieldDefinitions();
			foreach (FieldDefinition definition in collection)
			{
				fields.Add(definition);
			}
			return fields;
		}
	}
}
