using System;
using System.Collections.Generic;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.LanguagePlatform.TranslationMemoryApi
{
	/// <summary>An interface representing field groups, that temporary are (server) templates.
	/// </summary>
	public interface IFieldGroup : INamedEntity, ICollection<Field>
	{
		/// <summary>
		/// Deletes this field group.
		/// </summary>
		void Delete();

		/// <summary>
		/// Add an enumerable list of fields to this collection.
		/// </summary>
		/// <remarks><para>The name and type of each field is the same as the one specified in the FieldDocument. However, 
		/// to disambiguate the identity of the field, the server will create a unique id for each field and 
		/// return a new FieldDocument instance for each element in the list that it returns.</para></remarks>
		/// <param name="fields">Collection of fields to be added to this collection.</param>
		void AddRange(ICollection<Field> fields);

		/// <summary>
		/// Returns a filtered enumerator for this collection.
		/// </summary>
		/// <param name="criteria">The search criteria to be applied as a filter.</param>
		/// <returns>Enumerator of fields in this collection filtered using the specified criteria.</returns>
		IEnumerator<Field> GetEnumerator(Predicate<Field> criteria);

		/// <summary>
		/// Gets a field of this field group using the field name.
		/// </summary>
		/// <param name="name">Name of the field.</param>
		/// <returns>The field with the specified name or null if the field was not found.</returns>
		Field this[string name] { get;}

		/// <summary>
		/// Updates the fields
		/// </summary>
		/// <param name="fields">Fields to be updated</param>
		void UpdateFields(ICollection<Field> fields);

		/// <summary>
		/// Determines whether the specified field is contained within this collection.
		/// </summary>
		/// <param name="fieldName">Name of the field.</param>
		/// <returns>True if the field is contained in this collection, false otherwise.</returns>
		bool Contains(string fieldName);

		/// <summary>
		/// Removes a Picklist value from the specified field.
		/// </summary>
		/// <remarks>Only fields that have a field type of one of <see cref="FieldType.MultipleChoice"/>, 
		/// <see cref="FieldType.MultipleChoiceRestrictive"/>, <see cref="FieldType.Text"/>, 
		/// <seealso cref="FieldType.Integer"/>, or <see cref="FieldType.Boolean"/> will have picklist values.</remarks>
		/// <param name="fieldId">The field PersistentObjectToken.</param>
		/// <param name="pickListValueName">The unique name of the PicklistItem.</param>
		void RemovePicklistValue(PersistentObjectToken fieldId, string pickListValueName);

		/// <summary>
		/// Adds a Picklist value to the specified field.
		/// </summary>
		/// <remarks>Only fields that have a field type of one of <see cref="FieldType.MultipleChoice"/>, 
		/// <see cref="FieldType.MultipleChoiceRestrictive"/>, <see cref="FieldType.Text"/>, 
		/// <seealso cref="FieldType.Integer"/>, or <see cref="FieldType.Boolean"/> will have picklist values.</remarks>
		/// <param name="fieldId">The field PersistentObjectToken.</param>
		/// <param name="pickListValueName">The unique name of the PicklistItem.</param>
		PicklistItem AddPicklistValue(PersistentObjectToken fieldId, string pickListValueName);

		/// <summary>
		/// Renames a Picklist value for the specified field.
		/// </summary>
		/// <remarks>Only fields that have a field type of one of <see cref="FieldType.MultipleChoice"/>, 
		/// <see cref="FieldType.MultipleChoiceRestrictive"/>, <see cref="FieldType.Text"/>, 
		/// <seealso cref="FieldType.Integer"/>, or <see cref="FieldType.Boolean"/> will have picklist values.</remarks>
		/// <param name="fieldId">The field PersistentObjectToken.</param>
		/// <param name="previousName">The previous unique name of the PicklistItem.</param>
		/// <param name="newName">The new unique name of the PicklistItem.</param>
		void RenamePicklistValue(PersistentObjectToken fieldId, string previousName, string newName);

		/// <summary>
		/// Renames a specified field in this collection.
		/// </summary>
		/// <param name="fieldId">The field PersistentObjectToken.</param>
		/// <param name="name">The new name of the field.</param>
		void RenameField(PersistentObjectToken fieldId, string name);
	}
}
