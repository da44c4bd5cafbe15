/*
 * Applies one field value to a unit according to Mode. Remove subtracts values, Replace or a
 * missing field stores a duplicate of the value, and any other mode merges into the existing
 * value. Validate rejects system fields, unknown fields, mismatched types, and modes other than
 * Replace on single-value fields.
 */
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Sets a field's value, or adds values to a multiple-value field or removes them from it.
	/// </summary>
	[DataContract]
	public class EditActionChangeFieldValue : EditAction
	{
		public EditActionChangeFieldValue()
		{
		}

		public EditActionChangeFieldValue(FieldValue fieldValue, Mode mode)
		{
			FieldValue = fieldValue;
			Mode = mode;
		}

		[DataMember]
		public FieldValue FieldValue { get; set; }

		[DataMember]
		public Mode Mode { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			FieldValue current = tu.FieldValues.Lookup(FieldValue.Name);
			if (Mode == Mode.Remove)
			{
				// Removing from a field the unit lacks changes nothing and returns false.
				return current != null && current.Substract(FieldValue);
			}
			if (current == null || Mode == Mode.Replace)
			{
				// An equal value counts as no change, so the unit is reported unchanged.
				if (current != null && current.Equals(FieldValue))
					return false;
				tu.FieldValues.Add(FieldValue.Duplicate());
				return true;
			}
			return current.Merge(FieldValue);
		}

		public override void Validate(FieldDefinitions fields)
		{
			if (Field.IsSystemFieldName(FieldValue?.Name))
				throw new LanguagePlatformException(ErrorCode.EditScriptSystemField, FieldValue.Name);
			Field f = fields?.Lookup(FieldValue?.Name);
			if (f == null)
				throw new LanguagePlatformException(ErrorCode.EditScriptIncompatibleField, FieldValue?.Name);
			if (f.ValueType != FieldValue.ValueType)
				throw new LanguagePlatformException(ErrorCode.EditScriptIncompatibleFieldValueTypes, FieldValue.Name);
			// Any mode other than Replace, which merges or subtracts, needs a field that can hold
			// several values.
			if (Mode != Mode.Replace && !f.IsMultipleValue)
				throw new LanguagePlatformException(ErrorCode.EditScriptInvalidOperationForFieldValueType, FieldValue.Name);
		}
	}
}
