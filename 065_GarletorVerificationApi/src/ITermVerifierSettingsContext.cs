/*
 * Declares settings-side termbase queries: whether one exists, its name, and its picklist fields
 * as TermPicklistField entries.
 */
using System.Collections.Generic;

namespace Garletor.Verification.Api
{
    [System.Obsolete("This API is deprecated and will be removed in a future version.")]
	public interface ITermVerifierSettingsContext
	{
		bool HasTermbase();
		string GetTermbaseName();
		IEnumerable<TermPicklistField> GetTermbasePicklistFields();
	}
}
