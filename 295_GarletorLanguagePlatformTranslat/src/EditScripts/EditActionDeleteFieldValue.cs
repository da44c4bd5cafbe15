/*
 * Removes the value of each listed field from a unit and reports whether any was there. Validate
 * rejects empty names and system field names before the script runs.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory.EditScripts
{
	/// <summary>
	/// Removes the values of the named fields.
	/// </summary>
	[DataContract]
	public class EditActionDeleteFieldValue : EditAction
	{
		public EditActionDeleteFieldValue()
		{
			FieldNames = new List<string>();
		}

		public EditActionDeleteFieldValue(string fieldName)
			: this()
		{
			FieldNames.Add(fieldName);
		}

		[DataMember]
		public IList<string> FieldNames { get; set; }

		public override bool Apply(TranslationUnit tu)
		{
			bool changed = false;
			foreach (string name in FieldNames)
				changed |= tu.FieldValues.Remove(name);
			return changed;
		}

		public override void Validate(FieldDefinitions fields)
		{
			foreach (string name in FieldNames)
			{
				if (string.IsNullOrEmpty(name))
					throw new LanguagePlatformException(ErrorCode.EditScriptEmptyFieldName);
				if (Field.IsSystemFieldName(name))
					throw new LanguagePlatformException(ErrorCode.EditScriptSystemField, name);
			}
		}
	}
}
