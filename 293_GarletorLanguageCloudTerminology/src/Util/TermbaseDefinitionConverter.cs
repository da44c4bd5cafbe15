/*
 * Converts termbase lookup responses into field definitions and definition languages. In both
 * paths, a termbase carrying an error is passed to the error handler and skipped.
 * GetDescriptiveFields builds a fresh flat list. GetDefinitionLanguages instead updates the
 * project settings in place: it adds cultures to each matched project termbase and to the shared
 * definition language list, then returns that list.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.LanguageCloud.TerminologyProvider.Util.ExceptionHandling;
using Garletor.TranslationResourcesApi.TB;
using AttributeLevel = Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology.AttributeLevel;
using FieldLevel = Garletor.TranslationResourcesApi.TB.FieldLevel;
using FieldType = Garletor.TranslationResourcesApi.TB.FieldType;

namespace Garletor.LanguageCloud.TerminologyProvider.Util
{
	internal static class TermbaseDefinitionConverter
	{
		internal static List<DescriptiveField> GetDescriptiveFields(FindTermbasesResponse lcResponse,
			CloudTerminologyErrorHandler errorHandler, ILogger<LanguageCloudTerminologyProvider> logger)
		{
			// A null or empty response yields an empty list without touching the error handler.
			if (lcResponse?.Termbases == null || !lcResponse.Termbases.Any())
			{
				return new List<DescriptiveField>();
			}

			var descriptiveFields = new List<DescriptiveField>();
			foreach (var termbase in lcResponse.Termbases)
			{
				if (termbase.Error != null)
				{
					errorHandler.HandleError(termbase.Error);
					continue;
				}

				if (termbase.Definition?.Fields == null)
				{
					continue;
				}

				// Fields from all termbases are appended to one list, with no removal of
				// duplicates by name.
				foreach (var lcField in termbase.Definition.Fields)
				{
					descriptiveFields.Add(new DescriptiveField
					{
						Label = lcField.Name,
						Level = ConvertEnum(lcField.Level),
						Mandatory = System.Convert.ToBoolean(lcField.Mandatory, CultureInfo.InvariantCulture),
						Multiple = lcField.Multiple,
						PickListValues = lcField.PickListValues,
						Type = ConvertFieldType(lcField.Type, logger)
					});
				}
			}

			return descriptiveFields;
		}

		private static FieldLevel ConvertEnum(AttributeLevel level)
		{
			switch (level)
			{
				case AttributeLevel.ENTRY_LEVEL:
					return FieldLevel.EntryLevel;
				case AttributeLevel.LANGUAGE_LEVEL:
					return FieldLevel.LanguageLevel;
				case AttributeLevel.TERM_LEVEL:
					return FieldLevel.TermLevel;
				default:
					// Any level beyond the three known ones throws, which aborts the whole
					// GetDescriptiveFields call.
					throw new System.ArgumentOutOfRangeException(nameof(level));
			}
		}

		private static FieldType ConvertFieldType(string languageCloudValue, ILogger<LanguageCloudTerminologyProvider> logger)
		{
			if (string.IsNullOrEmpty(languageCloudValue))
			{
				return FieldType.Unknown;
			}

			// Matching is case-sensitive, so "text" falls to the default branch, is logged at
			// debug level and becomes Unknown.
			switch (languageCloudValue)
			{
				case "PICKLIST":
					return FieldType.PickList;
				case "TEXT":
					return FieldType.String;
				case "DATETIME":
					return FieldType.DateTime;
				case "BOOLEAN":
					return FieldType.Boolean;
				default:
					logger.LogDebug("LanguageCloud sent an unknown field type");
					return FieldType.Unknown;
			}
		}

		internal static IList<DefinitionLanguage> GetDefinitionLanguages(FindTermbasesResponse findTermbasesResponse,
			CloudTerminologyErrorHandler errorHandler, LanguageCloudProjectSettings projectSettings)
		{
			// Without termbases in the response, the settings are left as they are and their
			// current definition languages are returned.
			if (findTermbasesResponse is {Termbases: { } } && findTermbasesResponse.Termbases.Any())
			{
				var responseTermbases = findTermbasesResponse.Termbases;
				foreach (var projectTermbase in projectSettings.Termbases)
				{
					// Project termbases absent from the response are skipped. Matching uses the
					// Id's Equals.
					var matchingTermbase = responseTermbases.FirstOrDefault(t => t.Id.Equals(projectTermbase.Id));
					if (matchingTermbase == null)
					{
						continue;
					}

					if (matchingTermbase.Error != null)
					{
						errorHandler.HandleError(matchingTermbase.Error);
						continue;
					}

					foreach (var lcLanguage in matchingTermbase.Languages)
					{
						AddLanguageToDefinitions(lcLanguage.Code, projectTermbase, projectSettings);
					}
				}
			}

			// The returned list is the settings' own instance, so later edits to it change the
			// settings too.
			return projectSettings.DefinitionLanguages;
		}

		private static void AddLanguageToDefinitions(string languageCode,
			Model.ProjectTermbase termbase, LanguageCloudProjectSettings projectSettings)
		{
			var culture = LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfo(languageCode);
			// Codes that the registry cannot resolve are skipped.
			if (culture == null)
			{
				return;
			}

			termbase.Languages.Add(culture);
			// A culture is added to the definitions only once across all termbases, as
			// bidirectional and not target-only.
			if (!projectSettings.DefinitionLanguages.Any(dl => dl.Locale.Equals(culture)))
			{
				projectSettings.DefinitionLanguages.Add(new DefinitionLanguage
					{ Locale = culture, IsBidirectional = true, Name = culture.EnglishName, TargetOnly = false });
			}
		}
	}
}
