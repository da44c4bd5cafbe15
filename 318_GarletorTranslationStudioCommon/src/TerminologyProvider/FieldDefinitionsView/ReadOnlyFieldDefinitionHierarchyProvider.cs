/*
 * Converts a termbase definition into a three-level tree for the read-only field view. Fields are
 * grouped by entry, language and term level, and each group becomes a header node holding its
 * field models. The term header is nested inside the language header, which is nested inside the
 * entry header, and that entry header is the only root returned.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView.Models;

namespace Garletor.TranslationStudio.Common.TerminologyProvider.FieldDefinitionsView
{
	public class ReadOnlyFieldDefinitionHierarchyProvider : IFieldDefinitionViewModelProvider
	{
		public IReadOnlyCollection<FieldModel> CreateFieldVmHierarchy(Definition definition)
		{
			// A null definition gives an empty list rather than an empty tree.
			if (definition == null) // should only be null using the designer.
			{
				return new List<FieldModel>();
			}

			// Null Fields are treated as an empty list, which yields the three headers with no
			// field children.
			var descriptiveFields = definition.Fields ?? new List<DescriptiveField>();
			var entryLevelFields = descriptiveFields.Where(f => f.Level == FieldLevel.Entry);
			var languageLevelFields = descriptiveFields.Where(f => f.Level == FieldLevel.Language);
			var termLevelFields = descriptiveFields.Where(f => f.Level == FieldLevel.Term);

			var entryLevelHeader = ConstructHierarchyLevel(
				StringResources.FieldDefinitionHierarchy_EntryLevel,
				entryLevelFields);
			var languageLevelHeader = ConstructHierarchyLevel(
				StringResources.FieldDefinitionHierarchy_LanguageLevel,
				languageLevelFields);
			var termLevelHeader = ConstructHierarchyLevel(
				StringResources.FieldDefinitionHierarchy_TermLevel,
				termLevelFields);

			// Nesting happens after each header is built, so each sub-level header comes after
			// that level's own fields in its children.
			languageLevelHeader.Fields.Add(termLevelHeader);
			entryLevelHeader.Fields.Add(languageLevelHeader);

			return new List<FieldModel> { entryLevelHeader };
		}

		private static FieldModel ConstructHierarchyLevel(
			string headerLabel,
			IEnumerable<DescriptiveField> entityFields)
		{
			var descriptiveFields = new List<FieldModel>();

			foreach (var field in entityFields)
			{
				FieldModel descriptiveField;
				// Picklist fields get one collapsed child node per allowed value beneath the field
				// node. Other fields become plain descriptive nodes with no children.
				if (field.Type == FieldType.PickList) // ie picklist case
				{
					var picklist = new PickListDescriptiveFieldModel(field);
					foreach (var pickListValue in field.PickListValues)
					{
						picklist.Fields.Add(new PickListValueModel(pickListValue));
					}
					descriptiveField = picklist;
				}
				else
				{
					descriptiveField = new DescriptiveFieldModel(field);
				}

				descriptiveFields.Add(descriptiveField);
			}

			var viewModelLabel = new LabelFieldModel(headerLabel, descriptiveFields);

			return viewModelLabel;
		}
	}
}
