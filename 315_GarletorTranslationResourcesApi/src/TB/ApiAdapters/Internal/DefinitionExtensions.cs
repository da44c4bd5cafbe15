using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Globalization;
using PublicDefinitions = MideLix.API.TranslationResources.Terminology.Definition;

namespace Garletor.TranslationResourcesApi.TB.ApiAdapters.Internal
{
	/// <summary>
	/// Extension methods used to convert objects from the Public API to their equivalent on the Termbase.
	/// </summary>
	public static class DefinitionExtensions
	{
		/// <summary>
		/// Converts an Public termbase definition to a Internal API definition.
		/// </summary>
		/// <param name="definition">The public termbase definition.</param>
		/// <returns>The internal termbase definition.</returns>
		public static Definition ToInternalDefinition(
			this PublicDefinitions.Definition definition)
		{
			// Null maps to null; fields and languages go through helpers that turn a null
			// collection into an empty one.
			return definition == null ? null : new Definition(definition.Fields.ToInternalFields(), definition.Languages.ToInternalLanguages());
		}

		/// <summary>
		/// Converts a Public collection of termbase descriptive fields to a Internal API collection of descriptive fields.
		/// </summary>
		/// <param name="descriptiveFields">The public collection of descriptive fields.</param>
		/// <returns>The internal collection of descriptive fields.</returns>
		public static IEnumerable<DescriptiveField> ToInternalFields(this IEnumerable<PublicDefinitions.DescriptiveField> descriptiveFields)
		{
			// A null collection becomes empty rather than null; ToList copies it. Null items stay
			// null.
			return descriptiveFields == null
					? Enumerable.Empty<DescriptiveField>()
					: descriptiveFields.Select(field => field.ToInternalField()).ToList();
		}

		/// <summary>
		/// Converts a Public termbase descriptive field to a Internal API descriptive field.
		/// </summary>
		/// <param name="descriptiveField">The public definition descriptive field.</param>
		/// <returns>The internal descriptive field.</returns>
		public static DescriptiveField ToInternalField(this PublicDefinitions.DescriptiveField descriptiveField)
		{
			// PickListValues is assigned as is, so both objects share the same list reference.
			return descriptiveField == null
						? null
						: new DescriptiveField
						{
							Label = descriptiveField.Label,
							Level = GetInternalFieldLevel(descriptiveField.Level),
							Mandatory = descriptiveField.Mandatory,
							Multiple = descriptiveField.Multiple,
							PickListValues = descriptiveField.PickListValues,
							ShowInUI = descriptiveField.ShowInUI,
							Type = GetInternalFieldType(descriptiveField.Type)
						};
		}

		/// <summary>
		/// Converts a Public collection of termbase definition languages to a Internal API collection of definition languages.
		/// </summary>
		/// <param name="definitionLanguages">The public collection of definition languages.</param>
		/// <returns>The internal collection of definition languages.</returns>
		public static IEnumerable<DefinitionLanguage> ToInternalLanguages(
			this IEnumerable<PublicDefinitions.DefinitionLanguage> definitionLanguages)
		{
			// A null collection becomes empty rather than null, and the result is copied with
			// ToList.
			return definitionLanguages == null
					? Enumerable.Empty<DefinitionLanguage>()
					: definitionLanguages.Select(definitionLanguage => definitionLanguage.ToInternalLanguage()).ToList();
		}

		/// <summary>
		/// Converts a Public termbase definition language to a Internal API definition language.
		/// </summary>
		/// <param name="definitionLanguage">The public definition language.</param>
		/// <returns>The internal definition language.</returns>
		public static DefinitionLanguage ToInternalLanguage(this PublicDefinitions.DefinitionLanguage definitionLanguage)
		{
			return definitionLanguage == null
						? null
						: new DefinitionLanguage
						{
							IsBidirectional = definitionLanguage.IsBidirectional,
							Locale = (CultureCode)definitionLanguage.LanguageIsoCode,
							Name = definitionLanguage.Name,
							TargetOnly = definitionLanguage.TargetOnly
						};
		}

		/// <summary>
		/// Converts a Public termbase definition filter to a Internal API definition filter.
		/// </summary>
		/// <param name="filterDefinition">The public termbase definition filter.</param>
		/// <returns>The internal termbase definition filter.</returns>
		public static FilterDefinition ToInternalFilter(this PublicDefinitions.FilterDefinition filterDefinition)
		{
			// Null maps to null; only the ID and name are copied.
			return filterDefinition == null
						? null
						: new FilterDefinition
						{
							ID = filterDefinition.ID,
							Name = filterDefinition.Name
						};
		}

		/// <summary>
		/// Get the equivalent Internal API FieldLevel for an public termbase FieldLevel.
		/// </summary>
		/// <param name="fieldLevel">The public termbase field level.</param>
		/// <returns>The equivalent internal termbase FieldLevel.</returns>
		private static FieldLevel GetInternalFieldLevel(PublicDefinitions.FieldLevel fieldLevel)
		{
			// Every public level must be listed; an unlisted value throws
			// ArgumentOutOfRangeException.
			switch (fieldLevel)
			{
				case PublicDefinitions.FieldLevel.LanguageLevel:
					return FieldLevel.LanguageLevel;
				case PublicDefinitions.FieldLevel.TermLevel:
					return FieldLevel.TermLevel;
				case PublicDefinitions.FieldLevel.EntryLevel:
					return FieldLevel.EntryLevel;
				default:
					throw new ArgumentOutOfRangeException(nameof(fieldLevel));
			}
		}

		/// <summary>
		/// Get the equivalent internal termbase FieldType for a Public API FieldType.
		/// </summary>
		/// <param name="type">The Public API field type.</param>
		/// <returns>The equivalent internal termbase FieldType.</returns>
		private static FieldType GetInternalFieldType(PublicDefinitions.FieldType type)
		{
			// Each public field type maps to the internal type of the same name; an unlisted value
			// throws ArgumentOutOfRangeException.
			switch (type)
			{
				case PublicDefinitions.FieldType.Unknown:
					return FieldType.Unknown;
				case PublicDefinitions.FieldType.PickList:
					return FieldType.PickList;
				case PublicDefinitions.FieldType.DateTime:
					return FieldType.DateTime;
				case PublicDefinitions.FieldType.Number:
					return FieldType.Number;
				case PublicDefinitions.FieldType.String:
					return FieldType.String;
				case PublicDefinitions.FieldType.Boolean:
					return FieldType.Boolean;
				case PublicDefinitions.FieldType.MultiMediaFile:
					return FieldType.MultiMediaFile;
				default:
					throw new ArgumentOutOfRangeException(nameof(type));
			}
		}
	}
}
