/*
 * Applies an edit script's actions, in order, to a set of translation units in one translation
 * memory, and returns the IDs of the units that changed. ApplyAsync checks its arguments and then
 * hands off to ApplyInternalAsync. That method sends each action to a helper for its kind, and the
 * helper resolves field names against the field definitions into storage resource IDs before
 * calling the storage layer. Each helper's result goes through ProcessChangedTuIds, which collects
 * the changed IDs and can shrink the working set used by later actions. The static
 * ValidateEditAction overloads check actions against the field definitions and are not called from
 * the apply path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemory.EditScripts;
using Garletor.LanguagePlatform.TranslationMemoryImpl.Storage;
using TranslationUnit = Garletor.LanguagePlatform.TranslationMemory.TranslationUnit;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl
{
	internal class EditScriptApplierBatch
	{
		/// <summary>
		/// Supplies the Storage object that every apply helper calls.
		/// </summary>
		private readonly CallContext _context;

		public EditScriptApplierBatch(CallContext callContext)
		{
			_context = callContext;
		}

		/// <summary>
		/// The null checks sit outside the async method, so a null argument throws at the call
		/// itself rather than inside the returned task.
		/// </summary>
		public Task<HashSet<int>> ApplyAsync(
			PersistentObjectToken tmId, 
			EditScript script, 
			HashSet<int> tuIds,
			FieldDefinitions fd)
		{
			if (tmId == null)
			{
				throw new ArgumentNullException(nameof(tmId));
			}
			if (script == null)
			{
				throw new ArgumentNullException(nameof(script));
			}
			if (tuIds == null)
			{
				throw new ArgumentNullException(nameof(tuIds));
			}

			return ApplyInternalAsync(tmId, script, tuIds, fd);
		}

        /// <summary>
        /// With StopOnFirstMatch, units changed by this action leave idsToProcess, so later actions
        /// skip them; otherwise every unit stays in play for every action. For example, with
        /// {1,2,3} to process and an action that changes {2}, the next action sees only {1,3} and
        /// the running result is {2}.
        /// </summary>
        private static void ProcessChangedTuIds(EditScript script, HashSet<int> newChangedIds, HashSet<int> allChangedIds, HashSet<int> idsToProcess)
        {
			if (script.Continuation == Continuation.StopOnFirstMatch)
			{
				idsToProcess.RemoveWhere(x => newChangedIds.Contains(x));
			}

			allChangedIds.UnionWith(newChangedIds);
		}

		public async Task<HashSet<int>> ApplyInternalAsync(
			PersistentObjectToken tmId, 
			EditScript script, 
			HashSet<int> tuIds, 
			FieldDefinitions fd)
		{
			// The working set is a copy, so removals under StopOnFirstMatch never touch the
			// caller's tuIds.
			var updatedTuIds = new HashSet<int>();
			var tuIdsToProcess = new HashSet<int>(tuIds);
            foreach (EditAction editAction in script.Actions)
			{
				// Stops once no units are left, either because StopOnFirstMatch has removed them
				// all or because tuIds was empty to begin with.
				if(tuIdsToProcess.Count == 0)
				{
					break;
				}
				if (editAction is EditActionChangeFieldValue action)
				{
					// Edit existing field.
					ProcessChangedTuIds(script, await ApplyFieldEditChangeAsync(tmId, action, tuIdsToProcess, fd), updatedTuIds, tuIdsToProcess);
				}
				else if (editAction is EditActionDeleteFieldValue deleteFieldAction)
				{
					ProcessChangedTuIds(script, await ApplyFieldsDeleteChangeAsync(tmId, deleteFieldAction, tuIdsToProcess, fd), updatedTuIds, tuIdsToProcess);
				}
				else if (editAction is EditActionDeleteAllFieldValues)
				{
					ProcessChangedTuIds(script, await ApplyFieldsDeleteAllChangeAsync(tmId, tuIdsToProcess), updatedTuIds, tuIdsToProcess);
				}
				else if (editAction is EditActionRenameField)
				{
					ProcessChangedTuIds(script, await ApplyFieldRenameChangeAsync(tmId, (EditActionRenameField)editAction, tuIdsToProcess, fd), updatedTuIds, tuIdsToProcess);
				}
				else
				{
					// Any other action type aborts the loop, and the remaining actions are not
					// applied.
					throw new InvalidOperationException(editAction.GetType()?.ToString() + " can't be applied server-side");
				}
			}

			return updatedTuIds;
		}

		/// <summary>
		/// Matches names case-insensitively against the field definitions; a name with no
		/// definition is rejected with the standard-field error code.
		/// </summary>
		private static void CheckIsUserField(string name, FieldDefinitions fields)
		{
			Field f = fields.FirstOrDefault(x => string.Compare(x.Name, name, StringComparison.OrdinalIgnoreCase) == 0);

			if (f == null)
			{
				throw new LanguagePlatformException(ErrorCode.ImportEditScriptEditingStandardField);
			}
		}

        /// <summary>
        /// Only an exact, case-sensitive match of the text-context field name is exempt; every
        /// other name must be a defined field.
        /// </summary>
        internal static void ValidateEditAction(EditActionDeleteFieldValue action,
			FieldDefinitions fields)
		{
			foreach (string name in action.FieldNames)
			{
				if (name.Equals(Field.TextContextFieldName))
					continue;
				CheckIsUserField(name, fields);
			}
		}

		/// <summary>
		/// Standard field names return at once, and mode checks apply only to defined fields.
		/// DateTime rejects Append and Prepend, SingleString and SinglePicklist reject Append, and
		/// other value types accept any mode.
		/// </summary>
		internal static void ValidateEditAction(EditActionChangeFieldValue action, FieldDefinitions fields)
		{
			if (TranslationUnit.IsStandardFieldName(action.FieldValue.Name))
			{
				return;
			}
			CheckIsUserField(action.FieldValue.Name, fields);

			if (action.FieldValue.ValueType == FieldValueType.DateTime)
			{
				if (action.Mode == Mode.Append || action.Mode == Mode.Prepend)
					throw new LanguagePlatformException(ErrorCode.ImportEditScriptEditingStandardField);
			}
			if (action.FieldValue.ValueType == FieldValueType.SingleString ||
				action.FieldValue.ValueType == FieldValueType.SinglePicklist)
			{
				if (action.Mode == Mode.Append)
					throw new LanguagePlatformException(ErrorCode.ImportEditScriptEditingStandardField);
			}
		}

		private async Task<HashSet<int>> ApplyFieldEditChangeAsync(
			PersistentObjectToken tmId,
			EditActionChangeFieldValue changeFieldAction,
			HashSet<int> tuIds,
			FieldDefinitions fd)
		{
			var result = new HashSet<int>();
			// An unknown field name gives an empty result, so no unit counts as changed or leaves
			// the working set.
			Field field = fd.Lookup(changeFieldAction.FieldValue.Name);
			if (field == null)
			{
				return new HashSet<int>();
			}

			(int typedValueNumber, DateTime typedValueDateTime, string typedValueString, string typedValuePickListValue, List<string> typedValues)
				= ExtractFieldParameters(changeFieldAction);

			// Every scalar slot is filled, but only the one matching the value type was set; the
			// others keep 0, the default DateTime or null.
			StorageAttributeValue attributeValue = new StorageAttributeValue()
			{
				numberAttributeValue = typedValueNumber,
				dateTimeAttributeValue = typedValueDateTime,
				stringValue = typedValueString,
				pickListValue = typedValuePickListValue
			};

			// Single-valued types use the scalar update, and multi-valued types use the list
			// update; any other value type matches no case and yields an empty set.
			switch (changeFieldAction.FieldValue.ValueType)
			{
				case FieldValueType.SingleString:
				case FieldValueType.DateTime:
				case FieldValueType.SinglePicklist:
				case FieldValueType.Integer:
					// The edit mode is passed to storage as its integer value.
					result.UnionWith(await _context.Storage.UpdateAttributeValuesAsync(
						tmId.Id,
						tuIds,
						changeFieldAction.FieldValue.ValueType,
						(int)changeFieldAction.Mode,
						field.ResourceId.Id,
						attributeValue, fd));
					break;

				case FieldValueType.MultipleString:
				case FieldValueType.MultiplePicklist:
					result.UnionWith(await _context.Storage.UpdateComplexAttributeValuesAsync(
						tmId.Id,
						tuIds,
						changeFieldAction.FieldValue.ValueType,
						(int)changeFieldAction.Mode,
						field.ResourceId.Id,
						typedValues, fd));

					break;
			}

			return result;
		}

		private async Task<HashSet<int>> ApplyFieldRenameChangeAsync(
			PersistentObjectToken tmId,
			EditActionRenameField renameAction,
			HashSet<int> tuIds,
			FieldDefinitions fd)
		{
			// A rename needs both fields to exist and to share a value type; otherwise it reports
			// no units changed.
			Field fromField = fd.Lookup(renameAction.FromName);
			Field toField = fd.Lookup(renameAction.ToName);
			if (fromField == null || toField == null)
			{
				return new HashSet<int>();
			}

			if (fromField.ValueType != toField.ValueType)
			{
				return new HashSet<int>();
			}

			switch (fromField.ValueType)
			{
				case FieldValueType.SingleString:
				case FieldValueType.MultipleString:
				case FieldValueType.DateTime:
				case FieldValueType.Integer:
					return await _context.Storage.RenameAttributesAsync(
											tmId.Id,
											tuIds,
											fromField.ResourceId.Id,
											toField.ResourceId.Id,
											(int)fromField.ValueType);

				case FieldValueType.SinglePicklist:
				case FieldValueType.MultiplePicklist:
					{
						// Picklist renames turn item names into item IDs, so each map entry
						// becomes fromItemId → toItemId. Entries whose name is missing from either
						// picklist are dropped, and a null map still sends an empty mapping.
						Dictionary<int, int> mapping = new Dictionary<int, int>();

						var fromPicklistField = fromField as PicklistField;
						var toPicklistField = toField as PicklistField;

						if (renameAction.PicklistValueMap != null)
						{
							foreach (var pair in renameAction.PicklistValueMap)
							{
								int? keyId = fromPicklistField.Picklist.Lookup(pair.Key)?.ID;
								int? valueId = toPicklistField.Picklist.Lookup(pair.Value)?.ID;

								if (keyId.HasValue && valueId.HasValue)
								{
									mapping.Add(keyId.Value, valueId.Value);
								}
							}
						}

						return await _context.Storage.RenameAttributesComplexAsync(
							tmId.Id, tuIds, fromField.ResourceId.Id, toField.ResourceId.Id, mapping);
					}

				// Value types not listed above are rejected.
				default:
					throw new ArgumentException(string.Format(
						"Invalid field type {0}", fromField.ValueType));
			}
		}

		private Task<HashSet<int>> ApplyFieldsDeleteChangeAsync(
			PersistentObjectToken tmId,
			EditActionDeleteFieldValue deleteFieldAction,
			HashSet<int> tuIds,
			FieldDefinitions fd)
		{
			// Names missing from the definitions are skipped, and if none resolve, storage is
			// never called and the result is empty.
			var ids = new List<int>();
			foreach (var name in deleteFieldAction.FieldNames)
			{
				Field field = fd.Lookup(name);
				if (field != null)
				{
					int fieldId = field.ResourceId.Id;
					ids.Add(fieldId);
				}
			}
			if (ids.Count == 0)
			{
				return Task.FromResult(new HashSet<int>());
			}

			return _context.Storage.DeleteAttributesValuesAsync(tmId.Id, tuIds, ids);
		}

		private Task<HashSet<int>> ApplyFieldsDeleteAllChangeAsync(
			PersistentObjectToken tmId,
			HashSet<int> tuIds)
		{
			// Clears all field values on the given units without consulting any field definitions.
			return _context.Storage.DeleteAllAttributesValuesAsync(tmId.Id, tuIds);
		}

		private (int int_value, DateTime dateTime_value, string string_value, string picklist_value, List<string> values) ExtractFieldParameters(
			EditActionChangeFieldValue changeFieldAction)
		{
			// Only the variable that matches the action's value type gets set, and the rest keep
			// these defaults.
			int typedValueNumber = 0;
			var typedValueDateTime = new DateTime();
			string typedValueString = null;
			string typedValuePickListValue = null;
			List<string> typedValues = null;

			switch (changeFieldAction.FieldValue.ValueType)
			{
				case FieldValueType.Integer:
					typedValueNumber = (changeFieldAction.FieldValue as IntFieldValue).Value;
					break;

				case FieldValueType.DateTime:
					typedValueDateTime = (changeFieldAction.FieldValue as DateTimeFieldValue).Value;
					break;

				case FieldValueType.SingleString:
					typedValueString = (changeFieldAction.FieldValue as SingleStringFieldValue).Value;
					break;

				case FieldValueType.SinglePicklist:
					typedValuePickListValue = (changeFieldAction.FieldValue as SinglePicklistFieldValue).Value.Name;
					break;

				case FieldValueType.MultipleString:
					var typedFieldMultiString = changeFieldAction.FieldValue as MultipleStringFieldValue;
					typedValues = ConvertEnumToList(typedFieldMultiString.Values);
					break;

				case FieldValueType.MultiplePicklist:
					var typedFieldPicklist = changeFieldAction.FieldValue as MultiplePicklistFieldValue;
					typedValues = ConvertEnumToList(typedFieldPicklist.Values);
					break;
			}

			return (typedValueNumber, typedValueDateTime, typedValueString, typedValuePickListValue, typedValues);
		}
		private List<string> ConvertEnumToList(List<PicklistItem> values)
		{
			return values.Select(value => value.Name).ToList();
		}
		private List<string> ConvertEnumToList(IEnumerable<string> values)
		{
			// Reading stops at the first null element, so ["a", null, "b"] yields only ["a"].
			System.Collections.IEnumerator valEnum = values.GetEnumerator();
			List<string> result = new List<string>();
			valEnum.Reset();
			while (valEnum.MoveNext() && valEnum.Current != null)
			{
				result.Add((string)valEnum.Current);
			}
			return result;
		}
	}
}
