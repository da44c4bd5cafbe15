/*
 * Wraps a termbase field definition for display. It copies the label, mandatory and multiple
 * flags, type and level into settable properties, starts collapsed, and keeps the original
 * definition in Model.
 */
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models
{
	public class DescriptiveFieldModel : FieldModel
	{
		public DescriptiveFieldModel(DescriptiveField definition)
		{
			Model = definition;
			StartsExpanded = false;
			Label = definition.Label;
			IsMandatory = definition.Mandatory;
			AllowsMultiple = definition.Multiple;
			Type = definition.Type;
			Level = definition.Level;
		}

		public DescriptiveField Model { get; }

		public bool IsMandatory { get; set; }

		public bool AllowsMultiple { get; set; }

		public FieldType Type { get; set; }

		public FieldLevel Level { get; set; }
	}
}
