/*
 * Maps termbase definitions, descriptive fields, definition languages, filters, operation results
 * and create-termbase requests from the internal resources API into public types of the same
 * shape. Each method returns null for null input and otherwise copies properties one to one. Enum
 * properties are cast by numeric value. Lists inside Definition and CreateTermbaseRequest are
 * converted item by item with the methods here, and a null list stays null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Garletor.Terminology.TerminologyProvider.Core.Adapters.InternalToPublic
{
	[ExcludeFromCodeCoverage]
	internal static class Extensions
	{
		public static Definition ToPublicDefinition(this Garletor.TranslationResourcesApi.TB.Definition definition)
		{
			if (definition == null) return null;

			// Definition is built through its constructor rather than an initializer, with the
			// converted field list first and the language list second; either may be null.
			return new Definition(definition.Fields?.Select(d => d.ToPublicDescriptiveField()).ToList(), definition.Languages?.Select(l => l.ToPublicDefinitionLanguage()).ToList());
		}

		public static DescriptiveField ToPublicDescriptiveField(this Garletor.TranslationResourcesApi.TB.DescriptiveField descriptiveField)
		{
			if (descriptiveField == null) return null;

			// Level and Type are cast by number, so an internal Level of 2 becomes
			// FieldLevel.LanguageLevel and an internal Type of 4 becomes FieldType.String.
			return new DescriptiveField()
			       {
			       	Label = descriptiveField.Label,
			       	Level = (FieldLevel)descriptiveField.Level,
			       	Mandatory = descriptiveField.Mandatory,
			       	Multiple = descriptiveField.Multiple,
			       	PickListValues = descriptiveField.PickListValues,
			       	ShowInUI = descriptiveField.ShowInUI,
			       	Type = (FieldType)descriptiveField.Type
			       };
		}

		public static DefinitionLanguage ToPublicDefinitionLanguage(this Garletor.TranslationResourcesApi.TB.DefinitionLanguage definitionLanguage)
		{
			if (definitionLanguage == null) return null;

			return new DefinitionLanguage()
			       {
			       	IsBidirectional = definitionLanguage.IsBidirectional,
			       	Locale = definitionLanguage.Locale,
			       	Name = definitionLanguage.Name,
			       	TargetOnly = definitionLanguage.TargetOnly
			       };
		}

		public static FilterDefinition ToPublicFilterDefinition(this Garletor.TranslationResourcesApi.TB.FilterDefinition filterDefinition)
		{
			if (filterDefinition == null) return null;

			return new FilterDefinition()
			       {
			       	ID = filterDefinition.ID,
			       	Name = filterDefinition.Name
			       };
		}

		public static OperationResult ToPublicOperationResult(this Garletor.TranslationResourcesApi.TB.OperationResult operationResult)
		{
			if (operationResult == null) return null;

			return new OperationResult()
			       {
			       	Success = operationResult.Success,
			       	Error = operationResult.Error
			       };
		}

		public static CreateTermbaseRequest ToPublicCreateTermbaseRequest(this Garletor.TranslationResourcesApi.TB.CreateTermbaseRequest createTermbaseRequest)
		{
			if (createTermbaseRequest == null) return null;
			// The request's language list is converted with ToPublicDefinitionLanguage, the same
			// mapping used for a Definition's languages.
			return new CreateTermbaseRequest
			       {
			       	Name = createTermbaseRequest.Name,
			       	Description = createTermbaseRequest.Description,
			       	Path = createTermbaseRequest.Path,
			       	Languages = createTermbaseRequest.Languages?.Select(l => l.ToPublicDefinitionLanguage()).ToList(),
			       };
		}
	}
}
