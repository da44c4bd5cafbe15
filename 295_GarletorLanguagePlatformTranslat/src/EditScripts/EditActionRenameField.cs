/*
 * Moves a field value from FromName to ToName by working on a copy, which can rename picklist
 * items through PicklistValueMap. The copy is then merged into an existing value of the target
 * field, or added if there is none. Validate checks that both names are non-empty and not system
 * fields, and that fields defined under both names share a value type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Moves the value of one field to another field, mapping picklist values where the map says.
	/// </summary>
	[DataContract]
	public class EditActionRenameField : EditAction
	{
		public EditActionRenameField()
		{
		}

		public EditActionRenameField(string fromName, string toName)
		{
			FromName = fromName;
			ToName = toName;
		}

		[DataMember]
		public string FromName { get; set; }

		[DataMember]
		public string ToName { get; set; }

		[DataMember]
		public Dictionary<string, string> PicklistValueMap { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			FieldValue from = tu.FieldValues.Lookup(FromName);
			if (from == null)
				return false;
			// The source is removed before the target lookup, so names that match the same field
			// ignoring case re-add the value instead of merging it into itself.
			tu.FieldValues.Remove(FromName);
			FieldValue to = from.Duplicate();
			to.Name = ToName;
			if (PicklistValueMap != null)
			{
				SinglePicklistFieldValue single = to as SinglePicklistFieldValue;
				string mapped;
				// Items missing from the map keep their names. A mapped single picklist value
				// becomes a new item that carries only the mapped name.
				if (single?.Value != null && PicklistValueMap.TryGetValue(single.Value.Name, out mapped))
					single.Value = new PicklistItem(mapped);
				MultiplePicklistFieldValue multiple = to as MultiplePicklistFieldValue;
				if (multiple != null)
				{
					// Multiple picklist values are rebuilt item by item. For example, A and B with
					// the map A to X become X and B.
					MultiplePicklistFieldValue renamed = new MultiplePicklistFieldValue(ToName);
					foreach (PicklistItem item in multiple.Values)
						renamed.Add(PicklistValueMap.TryGetValue(item.Name, out mapped) ? mapped : item.Name);
					to = renamed;
				}
			}
			FieldValue existing = tu.FieldValues.Lookup(ToName);
			if (existing != null)
				existing.Merge(to);
			else
				tu.FieldValues.Add(to);
			return true;
		}

		public override void Validate(FieldDefinitions fields)
		{
			if (string.IsNullOrEmpty(FromName) || string.IsNullOrEmpty(ToName))
				throw new LanguagePlatformException(ErrorCode.EditScriptEmptyFieldName);
			if (Field.IsSystemFieldName(FromName) || Field.IsSystemFieldName(ToName))
				throw new LanguagePlatformException(ErrorCode.EditScriptSystemField);
			Field from = fields?.Lookup(FromName);
			Field to = fields?.Lookup(ToName);
			if (from != null && to != null && from.ValueType != to.ValueType)
				throw new LanguagePlatformException(ErrorCode.EditScriptIncompatibleFieldValueTypes, FromName + " -> " + ToName);
		}
	}
}
