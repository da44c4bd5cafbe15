/*
 * Extends the descriptive field model with the definition's picklist values, flattened into one
 * comma-separated string for display.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models
{
	public class PickListDescriptiveFieldModel : DescriptiveFieldModel
	{
		public PickListDescriptiveFieldModel(DescriptiveField definition)
			: base(definition)
		{
			PickListValuesAsString = InitPickListValues(definition.PickListValues);
		}

		public string PickListValuesAsString { get; private set; }

		/// <summary>
		/// Writes the first value, then ", " before each later one, so [A, B, C] gives "A, B, C". A
		/// null or empty list gives an empty string.
		/// </summary>
		private string InitPickListValues(IList<string> pickListValues)
		{
			if (pickListValues == null || !pickListValues.Any())
			{
				return string.Empty;
			}

			var builder = new StringBuilder();
			builder = builder.Append(pickListValues[0]);
			for (int i = 1; i < pickListValues.Count; i++)
			{
				builder = builder.Append(", ");
				builder = builder.Append(pickListValues[i]);
			}

			return builder.ToString();
		}
	}
}
