using System.Collections.Generic;

namespace Garletor.TranslationResourcesApi.Verification
{
	/// <summary>
	/// A pick-list field of the termbase and the values it allows.
	/// </summary>
	public class TermPicklistField
	{
		public TermPicklistField(string fieldName, IEnumerable<string> fieldValues)
		{
			FieldName = fieldName;
			FieldValues = fieldValues;
		}

		public string FieldName { get; private set; }

		public IEnumerable<string> FieldValues { get; private set; }
	}
}
