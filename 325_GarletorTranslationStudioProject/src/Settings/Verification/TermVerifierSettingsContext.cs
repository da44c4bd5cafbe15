/*
 * Answers term verifier settings queries about an optional termbase provider: whether one exists,
 * its name, and the picklist fields its definition declares, deduplicated by field name. The name
 * and field queries return null, and HasTermbase returns false, when no provider was given.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.Verification;

namespace Garletor.TranslationStudio.ProjectManagement.Settings.Verification
{
	/// <summary>
	/// Provides the <see cref="ITerminologyProvider"/>, if there is any, for a project.
	/// </summary>
	public class TermVerifierSettingsContext : ITermVerifierSettingsContext
	{
		private readonly ITerminologyProvider _termbaseProvider;

		public TermVerifierSettingsContext(ITerminologyProvider termbase)
		{
			_termbaseProvider = termbase;
		}

		public bool HasTermbase()
		{
			return _termbaseProvider != null;
		}

		public string GetTermbaseName()
		{
			if (_termbaseProvider == null)
			{
				return null;
			}

			// A provider serving several termbases reports its default termbase's name; any other
			// provider reports its own Name.
			var provider = _termbaseProvider as IMultipleTerminologyProvider;

			return provider == null 
				? _termbaseProvider.Name 
				: provider.DefaultTermbaseName;
		}

		public IEnumerable<TermPicklistField> GetTermbasePicklistFields()
		{
			if (_termbaseProvider == null)
			{
				return null;
			}

			var fields = new List<TermPicklistField>();
			var picklistFieldEqualityComparer = new TermPicklistFieldEqualityComparer();

			// Null and non-picklist fields are skipped, and a field whose name was already
			// collected is dropped, so the first one wins: fields A (picklist), B (text), A
			// (picklist) yield just the first A.
			foreach (var field in _termbaseProvider.Definition.Fields)
			{
				var picklistField = GetTermPicklistField(field);

				if (picklistField == null)
				{
					continue;
				}

				// Contains with this comparer scans the list linearly and matches on FieldName
				// only, so a field with the same name but different values does not add a second
				// entry.
				if (!fields.Contains(picklistField, picklistFieldEqualityComparer))
				{
					fields.Add(picklistField);
				}
			}

			return fields;
		}

		private TermPicklistField GetTermPicklistField(DescriptiveField descriptiveField)
		{
			if (descriptiveField == null)
			{
				return null;
			}

			if (descriptiveField.Type != FieldType.PickList)
			{
				return null;
			}

			var fieldName = descriptiveField.Label;
			var values = new List<string>();

			// Copies the picklist values into a new list, so the returned field holds its own
			// list.
			values.AddRange(descriptiveField.PickListValues);

			return new TermPicklistField(fieldName, values);
		}
	}

	internal class TermPicklistFieldEqualityComparer : EqualityComparer<TermPicklistField>
	{
		public override bool Equals(TermPicklistField termPicklistField0, TermPicklistField termPicklistField1)
		{
			return Equals(termPicklistField0.FieldName, termPicklistField1.FieldName);
		}

		public override int GetHashCode(TermPicklistField termPicklistField)
		{
			return termPicklistField.FieldName.GetHashCode();
		}
	}
}
