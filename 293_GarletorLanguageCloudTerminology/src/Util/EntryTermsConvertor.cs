/*
 * Converts terminology search results and term-recognition results into TermEntry models.
 * Recognition matches put the source language first and the translations after it, split fields by
 * entry, language and term level, and add text positions. Search results are kept only when in the
 * provider's source language, and they take their languages from target-language synonyms. Every
 * entry's score is floored to an integer.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Core.Globalization.LanguageRegistry;
using Garletor.LanguageCloud.TerminologyProvider.Configs;
using Garletor.LanguageCloud.TerminologyProvider.Integration.Terminology;
using Garletor.TranslationResourcesApi.TB;

namespace Garletor.LanguageCloud.TerminologyProvider.Util
{
	internal static class EntryTermsConvertor
	{
		/// <summary>
		/// Produces one entry per match in input order. An empty list gives an empty result, and
		/// terms must not be null.
		/// </summary>
		internal static List<Model.TermEntry> LoadTermRecognitionTerms(List<TermMatch> terms)
		{
			var termRecognitionTermsList = new List<Model.TermEntry>();
			if (terms.Count > 0)
			{
				foreach (var term in terms)
				{
					termRecognitionTermsList.Add(CreateTermEntry(term));
				}
			}

			return termRecognitionTermsList;
		}

		internal static List<Model.TermEntry> LoadTermsSearchResult(List<Term> terms, ILogger logger, bool allowTermsWithoutSynonyms = true)
		{
			var providerSettings = SettingsStorage.Instance.GetProviderSettings();
			List<Model.TermEntry> termsList = new List<Model.TermEntry>();

			// With no source language, no term could pass the language filter below, so the method
			// logs and returns the empty list.
			if (providerSettings.SourceLanguage == null)
			{
				logger.LogInformation("Provider source language is null, subscription must be bloched or expired");
				return termsList;
			}

			foreach (var lcTerm in terms)
			{
				var cultureInfo = LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfo(lcTerm.LanguageId);
				if (!providerSettings.SourceLanguage.Equals(cultureInfo))
				{
					continue;
				}

				if (!allowTermsWithoutSynonyms && lcTerm.Synonyms == null)
				{
					continue;
				}
				
				var targetLanguageName = providerSettings.TargetLanguage.Name;
				// Synonyms are keyed by culture name. With target "fr-FR", only the "fr-FR" list
				// is taken, and a missing key gives null.
				var synonyms = lcTerm.Synonyms is {} && lcTerm.Synonyms.ContainsKey(targetLanguageName)
					? lcTerm.Synonyms[targetLanguageName] 
					: null;
				
				// With the default allowTermsWithoutSynonyms of true, a term with no synonyms
				// still yields an entry whose language list is empty.
				if (!allowTermsWithoutSynonyms && synonyms == null)
				{
					continue;
				}

				// Unlike recognition matches, fields here are not filtered by level, and the
				// source term itself is not added as a language.
				termsList.Add(ConvertTermLcToDrarovex(lcTerm, CreateEntryLanguagesWithTerms(synonyms), BuildEntryFields(lcTerm.Fields)));
			}

			return termsList;
		}

		private static Model.TermEntry ConvertTermLcToDrarovex(Term lcTerm, IList<EntryLanguage> entryLanguages, IList<EntryField> entryFields)
		{
			// Id is derived from the concept ID's hash code. IsForbidden is set when the status
			// equals "Forbidden" in any letter case.
			return new Model.TermEntry
			{
				SearchText = lcTerm.TermText,
				Score = ConvertToStudioScale(lcTerm.Score),
				ConceptID = lcTerm.ConceptId,
				Id = lcTerm.ConceptId.GetHashCode(),
				TermbaseId = lcTerm.TermbaseId,
				TermId = lcTerm.Id,
				Languages = entryLanguages,
				Fields = entryFields,
				IsForbidden = string.Equals(lcTerm.Status, "Forbidden", System.StringComparison.OrdinalIgnoreCase)
			};
		}

		private static Model.TermEntry CreateTermEntry(TermMatch input)
		{
			var result = ConvertTermLcToDrarovex(input.Source.Term, CreateEntryLanguagesWithTerms(input),
				BuildEntryFields(input.Source.Term.Fields.Where(f => f.Level == AttributeLevel.ENTRY_LEVEL)));
			result.Positions = ConvertOffsetsToPositions(input.Source);

			return result;
		}

		private static IList<EntryLanguage> CreateEntryLanguagesWithTerms(TermMatch termMatch)
		{
			// The source term's language comes first with IsSource set, and each translation
			// follows with IsSource false.
			var languages = new List<EntryLanguage> { CreateLanguageWithTerms(termMatch.Source.Term, true) };
			languages.AddRange(CreateEntryLanguagesWithTerms(termMatch.Translations));
			return languages;
		}

		private static IList<EntryLanguage> CreateEntryLanguagesWithTerms(List<Term> translations)
		{
			var entryLanguages = new List<EntryLanguage>();

			// A null translation list yields no languages rather than throwing.
			if (translations is not null)
			{
				foreach (var translation in translations)
				{
					entryLanguages.Add(CreateLanguageWithTerms(translation, false));
				}
			}

			return entryLanguages;
		}
		
		private static EntryLanguage CreateLanguageWithTerms(Term lcTerm, bool isSource)
		{
			var culture = LanguageRegistryApi.Instance.CultureMetadataManager.GetStableCultureInfo(lcTerm.LanguageId);

			var fields = BuildEntryFields(lcTerm.Fields.Where(f => f.Level == AttributeLevel.LANGUAGE_LEVEL));
			var terms = CreateEntryTerms(lcTerm);
			return new Model.ProviderEntryLanguage
			{ 
				Locale = culture, 
				Name = culture.EnglishName, 
				Fields = fields,
				Terms = terms,
				IsSource = isSource
			};
		}

		private static IList<EntryTerm> CreateEntryTerms(Term termDoc)
		{
			return new List<EntryTerm>
			{
				new ()
				{
					Value = termDoc.TermText,
					ParentLanguage = null,
					Fields = BuildEntryFields(termDoc.Fields.Where(f => f.Level == AttributeLevel.TERM_LEVEL)),
					Transactions = new List<EntryTransaction>(),
					IsForbidden = string.Equals(termDoc.Status, "Forbidden", System.StringComparison.OrdinalIgnoreCase)
				}
			};
		}

		private static IList<EntryField> BuildEntryFields(IEnumerable<Field> attributes)
		{
			var fields = new List<EntryField>();
			// A null field list yields an empty list, which lets the search path pass
			// lcTerm.Fields directly.
			if (attributes == null)
			{
				return fields;
			}

			foreach (var attribute in attributes)
			{
				fields.Add(new EntryField { Name = attribute.Name, Value = attribute.Value });
			}

			return fields;
		}

		private static List<MarkupPosition> ConvertOffsetsToPositions(SourceTerm sourceTerm)
		{
			var positions = new List<MarkupPosition>();

			// Start and end offsets are paired by index, so EndOffsets needs at least as many
			// items as StartOffsets. For example, start 4 and end 9 give length 5.
			for (var i = 0; i < sourceTerm.StartOffsets.Count; i++)
			{
				var lcSource = new MarkupPosition()
				{
					Start = sourceTerm.StartOffsets[i],
					Length = sourceTerm.EndOffsets[i] - sourceTerm.StartOffsets[i]
				};
				positions.Add(lcSource);
			}

			return positions;
		}

		private static int ConvertToStudioScale(float value)
		{
			// Floors the score, so 87.9 becomes 87 and -0.5 becomes -1.
			return (int)System.Math.Floor(value);
		}
	}
}
