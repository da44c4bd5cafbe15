/*
 * Treats picklist fields as equal when their field names match case-sensitively, so sets or
 * Distinct keep one field per name.
 */
using System.Collections.Generic;
using Garletor.Verification.Api;

namespace Garletor.ProjectApi.TermVerifier
{
	internal class TermPicklistFieldEqualityComparer : EqualityComparer<TermPicklistField>
	{
		public override bool Equals(TermPicklistField termPicklistField0, TermPicklistField termPicklistField1)
		{
			return Equals(termPicklistField0.FieldName, termPicklistField1.FieldName);
		}

		public override int GetHashCode(TermPicklistField termPicklistField)
		{
			// Throws when FieldName is null, even though Equals treats two null names as equal.
			return termPicklistField.FieldName.GetHashCode();
		}
	}
}
