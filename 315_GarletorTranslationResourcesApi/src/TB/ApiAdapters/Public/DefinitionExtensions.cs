using System;
using System.Collections.Generic;
using System.Linq;
using PublicDefinitions = MideLix.API.TranslationResources.Terminology.Definition;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Public
{
	/// <summary>
	/// Public API extension methods used to convert objects from the Termbase to their equivalent on the Public API.
	/// </summary>
	public static class DefinitionExtensions
	{
		/// <summary>
		/// Converts an Internal termbase definition to a Public API definition.
		/// </summary>
		/// <param name="definition">The internal termbase definition.</param>
		/// <returns>The Public API termbase definition.</returns>
		public static PublicDefinitions.Definition ToPublicDefinition(this Definition definition)
		{
			// Null maps to null; fields and languages are converted through helpers that turn a
			// null collection into an empty one.
			return definition == null ? null : new PublicDefinitions.Definition(definition.Fields.ToPublicFields(), definition.Languages.ToPublicLanguages());
		}

		/// <summary>
		/// Converts an Internal enumerable of termbase descriptive fields to a Public API collection of descriptive fields.
		/// </summary>
		/// <param name="descriptiveFields">The internal enumerable of descriptive fields.</param>
		/// <returns>The Public API enumerable of descriptive fields.</returns>
		public static IEnumerable<PublicDefinitions.DescriptiveField> ToPublicFields(this IEnumerable<DescriptiveField> descriptiveFields)
		{
			// A null collection becomes empty rather than null; ToList copies now so later changes
			// to the source are not seen. Null items stay null.
			return descriptiveFields == null
					? Enumerable.Empty<PublicDefinitions.DescriptiveField>()
					: descriptiveFields.Select(field => field.ToPublicField()).ToList();
		}

		/// <summary>
		/// Converts an Internal termbase descriptive field to a Public API descriptive field.
		/// </summary>
		/// <param name="descriptiveField">The internal definition descriptive field.</param>
		/// <returns>The Public API descriptive field.</returns>
		public static PublicDefinitions.DescriptiveField ToPublicField(this DescriptiveField descriptiveField)
		{
			// PickListValues is assigned as is, so both objects share the same list reference.
			return descriptiveField == null
						? null
						: new PublicDefinitions.DescriptiveField
							  {
								  Label = descriptiveField.Label,
								  Level = GetPublicFieldLevel(descriptiveField.Level),
								  Mandatory = descriptiveField.Mandatory,
								  Multiple = descriptiveField.Multiple,
								  PickListValues = descriptiveField.PickListValues,
								  ShowInUI = descriptiveField.ShowInUI,
								  Type = GetPublicFieldType(descriptiveField.Type)
							  };
		}

		/// <summary>
		/// Converts an Internal enumerable of termbase definition languages to a Public API collection of definition languages.
		/// </summary>
		/// <param name="definitionLanguages">The internal enumerable of definition languages.</param>
		/// <returns>The Public API enumerable of definition languages.</returns>
		public static IEnumerable<PublicDefinitions.DefinitionLanguage> ToPublicLanguages(
			this IEnumerable<DefinitionLanguage> definitionLanguages)
		{
			// A null collection becomes empty rather than null, and the result is copied with
			// ToList.
			return definitionLanguages == null
					? Enumerable.Empty<PublicDefinitions.DefinitionLanguage>()
					: definitionLanguages.Select(definitionLanguage => definitionLanguage.ToPublicLanguage()).ToList();
		}

		/// <summary>
		/// Converts an Internal termbase definition language to a Public API definition language.
		/// </summary>
		/// <param name="definitionLanguage">The internal definition language.</param>
		/// <returns>The Public API definition language.</returns>
		public static PublicDefinitions.DefinitionLanguage ToPublicLanguage(this DefinitionLanguage definitionLanguage)
		{
			return definitionLanguage == null
						? null
						: new PublicDefinitions.DefinitionLanguage
							  {
								  IsBidirectional = definitionLanguage.IsBidirectional,
								  LanguageIsoCode = (string)definitionLanguage.Locale,
								  Name = definitionLanguage.Name,
								  TargetOnly = definitionLanguage.TargetOnly
							  };
		}

		/// <summary>
		/// Converts an Internal enumerable of definition filters to a Public API collection of definition filters.
		/// </summary>
		/// <param name="filterDefinitions">The internal enumerable of definition filters.</param>
		/// <returns>The Public API enumerable of definition filters.</returns>
		public static IList<PublicDefinitions.FilterDefinition> ToPublicFilters(
			this IList<FilterDefinition> filterDefinitions)
		{
			// Unlike the other collection converters there is no null check, so a null list throws
			// ArgumentNullException from Select.
			return filterDefinitions.Select(filter => filter.ToPublicFilter()).ToList();
		}

		/// <summary>
		/// Converts an Internal termbase definition filter to a Public API definition filter.
		/// </summary>
		/// <param name="filterDefinition">The internal termbase definition filter.</param>
		/// <returns>The Public API definition filter.</returns>
		public static PublicDefinitions.FilterDefinition ToPublicFilter(this FilterDefinition filterDefinition)
		{
			return filterDefinition == null
						? null
						: new PublicDefinitions.FilterDefinition
							  {
								  ID = filterDefinition.ID,
								  Name = filterDefinition.Name
							  };
		}

		/// <summary>
		/// Get the equivalent Public API FieldLevel for an internal termbase FieldLevel.
		/// </summary>
		/// <param name="fieldLevel">The internal termbase field level.</param>
		/// <returns>The equivalent Public API FieldLevel.</returns>
		private static PublicDefinitions.FieldLevel GetPublicFieldLevel(FieldLevel fieldLevel)
		{
			// Every level must be listed; a value added to the internal enum without a case here
			// throws ArgumentOutOfRangeException.
			switch (fieldLevel)
			{
				case FieldLevel.LanguageLevel:
					return PublicDefinitions.FieldLevel.LanguageLevel;
				case FieldLevel.TermLevel:
					return PublicDefinitions.FieldLevel.TermLevel;
				case FieldLevel.EntryLevel:
					return PublicDefinitions.FieldLevel.EntryLevel;
				default:
					throw new ArgumentOutOfRangeException(nameof(fieldLevel));
			}
		}

		/// <summary>
		/// Get the equivalent Public API FieldType for an internal termbase FieldType.
		/// </summary>
		/// <param name="type">The internal termbase field type.</param>
		/// <returns>The equivalent Public API FieldType.</returns>
		private static PublicDefinitions.FieldType GetPublicFieldType(FieldType type)
		{
			// Each internal field type maps to the public type of the same name; an unlisted value
			// throws ArgumentOutOfRangeException.
			switch (type)
			{
				case FieldType.Unknown:
					return PublicDefinitions.FieldType.Unknown;
				case FieldType.PickList:
					return PublicDefinitions.FieldType.PickList;
				case FieldType.DateTime:
					return PublicDefinitions.FieldType.DateTime;
				case FieldType.Number:
					return PublicDefinitions.FieldType.Number;
				case FieldType.String:
					return PublicDefinitions.FieldType.String;
				case FieldType.Boolean:
					return PublicDefinitions.FieldType.Boolean;
				case FieldType.MultiMediaFile:
					return PublicDefinitions.FieldType.MultiMediaFile;
				default:
					throw new ArgumentOutOfRangeException(nameof(type));
			}
		}
	}
}
