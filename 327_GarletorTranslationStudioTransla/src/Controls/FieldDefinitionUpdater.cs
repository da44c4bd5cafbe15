/*
 * Applies an edited list of field definitions to a live FieldDefinitions collection in three
 * passes. Fields missing from the list are removed, matching fields are renamed and have their
 * picklist items synchronised, and fields not yet present are added as clones. A current field
 * matches a definition when its ResourceId Guid, or its Lookup result, corresponds to the
 * definition's Id.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.Controls
{
	using System.Collections.Generic;

	using Garletor.LanguagePlatform.TranslationMemory;
	using Garletor.LanguagePlatform.TranslationMemoryApi;

	/// <summary>
	/// Brings a memory's live field definitions in line with an edited set, matching fields by Id (the field's
	/// resource id, which <see cref="FieldDefinition"/> takes from a memory's field).
	/// </summary>
	internal class FieldDefinitionUpdater
	{
		private readonly FieldDefinitions _currentFields;
		public FieldDefinitionUpdater(FieldDefinitions currentFields)
		{
			_currentFields = currentFields;
		}
		public void Update(ICollection<FieldDefinition> updatedFields)
		{
			RemoveDeletedFields(updatedFields);
			UpdateExistingFields(updatedFields);
			AddNewFields(updatedFields);
		}
		private void AddNewFields(ICollection<FieldDefinition> updatedFields)
		{
			foreach (FieldDefinition updatedField in updatedFields)
			{
				if (_currentFields.Lookup(updatedField.Id) == null)
				{
					// A clone is added rather than the caller's own definition instance.
					_currentFields.Add(updatedField.Clone());
				}
			}
		}
		private void UpdateExistingFields(ICollection<FieldDefinition> updatedFields)
		{
			foreach (FieldDefinition updatedField in updatedFields)
			{
				Field currentField = _currentFields.Lookup(updatedField.Id);
				if (currentField != null)
				{
					if (updatedField.Name != currentField.Name)
					{
						currentField.Name = updatedField.Name;
					}
					if (updatedField.IsPicklist)
					{
						// The cast assumes that whenever the edited definition is a picklist, the
						// current field with the same Id is a PicklistField; otherwise it throws
						// InvalidCastException.
						PicklistItemsUpdater.Update(((PicklistField)currentField).Picklist, updatedField.PicklistItems);
					}
				}
			}
		}
		private void RemoveDeletedFields(ICollection<FieldDefinition> updatedFields)
		{
			List<Field> toRemove = new List<Field>();
			foreach (Field currentField in _currentFields)
			{
				// A field without a ResourceId can never match a definition, so it is always
				// removed.
				if (currentField.ResourceId == null || FindField(updatedFields, currentField.ResourceId.Guid) == null)
				{
					toRemove.Add(currentField);
				}
			}
			// Fields are collected first and removed afterwards, so the collection stays unchanged
			// while it is being enumerated; each removal goes by the field's name.
			foreach (Field field in toRemove)
			{
				_currentFields.Remove(field.Name);
			}
		}

		private FieldDefinition FindField(ICollection<FieldDefinition> fieldList, System.Guid fieldId)
		{
			foreach (FieldDefinition field in fieldList)
			{
				if (field.Id == fieldId)
				{
					return field;
				}
			}
			return null;
		}
	}
}
