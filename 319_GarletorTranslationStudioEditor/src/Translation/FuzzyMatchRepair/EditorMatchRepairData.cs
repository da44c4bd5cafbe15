/*
 * Builds the inputs for fuzzy match repair from one segment's translation results. The constructor
 * copies the providers, term hits, source and target languages, tokenizers and item factory onto
 * the inherited properties, along with the repair settings and the first-match flag.
 */
using Garletor.ProjectApi.Settings;
using Garletor.ProjectApi.Translation.Api;
using Garletor.ProjectApi.Translation.FuzzyMatchRepair;

namespace Garletor.TranslationStudio.Editor.Translation.FuzzyMatchRepair
{
	public class EditorMatchRepairData : MatchRepairData
	{
		public EditorMatchRepairData(ITranslationResults translationResults, FuzzyMatchRepairSettings fuzzyMatchRepairSettings, bool repairFirstFuzzyMatchOnly = false)
		{
			TranslationProvider = translationResults.TranslationProvider;
			// The termbase provider, languages, tokenizers and item factory come from the request,
			// not from the results object itself.
			TermbaseProvider = translationResults.TranslationRequest.TermbaseProvider;
			TermRecognitionHits = translationResults.TermRecognitionHits;
			SourceLanguage = translationResults.TranslationRequest.SourceCultureInfo;
			SourceTokenizer = translationResults.TranslationRequest.SourceTokenizer;
			TargetLanguage = translationResults.TranslationRequest.TargetCultureInfo;
			TargetTokenizer = translationResults.TranslationRequest.TargetTokenizer;
			ItemFactory = translationResults.TranslationRequest.ItemFactory;
			FuzzyMatchRepairSettings = fuzzyMatchRepairSettings;
			// The flag is false whenever the caller omits it.
			RepairFirstFuzzyMatchOnly = repairFirstFuzzyMatchOnly;
		}
	}
}
