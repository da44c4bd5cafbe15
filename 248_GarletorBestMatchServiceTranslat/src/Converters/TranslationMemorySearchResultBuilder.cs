/*
 * Turns a translation service response into a translation memory SearchResult. Build converts the
 * memory translation unit text through the BCM converter, then converts the proposal text, then
 * copies context data, placeables and score. Placeables and scoring are delegated to the injected
 * builders. It returns null when the response has no proposal or when the memory unit does not
 * convert.
 */
using Garletor.ApiClientSdk.StudioTranslationBFF.Models.TranslationServiceModels;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.BestMatchService.TranslationProvider.Converters;

public class TranslationMemorySearchResultBuilder
{
	private readonly IBCMConverter _converter;
	private readonly ScoringResultBuilder _scoringResultBuilder;
	private readonly PlaceablesBuilder _placeablesBuilder;

	public TranslationMemorySearchResultBuilder(IBCMConverter bcmConverter, ScoringResultBuilder scoringResultBuilder,
		PlaceablesBuilder placeablesBuilder)
	{
		_converter = bcmConverter;
		_scoringResultBuilder = scoringResultBuilder;
		_placeablesBuilder = placeablesBuilder;
	}

	public SearchResult Build(TranslationModel translationResult)
	{
		if (translationResult.TranslationProposal is null)
		{
			return null;
		}

		// A missing memoryTranslationUnit passes null to ConvertToLingua, and a null conversion
		// result ends the build with null.
		string translationUnit = translationResult.Insights.memoryTranslationUnit?.ToString();
		var coreTranslationUnit = _converter.ConvertToLingua(translationUnit, false);
		if (coreTranslationUnit is null)
		{
			return null;
		}

		var searchResult = new SearchResult(coreTranslationUnit);

		UpdateMemoryTranslationUnit(searchResult);
		// The proposal is converted with a true flag, where the memory unit above uses false.
		BuildTranslationProposal(searchResult, translationResult.TranslationProposal.Text);

		// leftSource and leftTarget are dereferenced without null checks, and both values are cast
		// to long.
		searchResult.ContextData = new TuContext((long)translationResult.Insights.leftSource.contextData,
			(long)translationResult.Insights.leftTarget.contextData);
		searchResult.MemoryPlaceables =
			_placeablesBuilder.BuildMemoryPlaceables(translationResult.Insights.memoryPlaceables);
		searchResult.PlaceableAssociations =
			_placeablesBuilder.BuildPlaceableAssociations(translationResult.Insights.placeableAssociations);
		searchResult.ScoringResult = _scoringResultBuilder.Build(translationResult.Statistics.Score);

		return searchResult;
	}

	private void UpdateMemoryTranslationUnit(SearchResult coreResult)
	{
		// Skips when the result carries no memory unit.
		var translationUnit = coreResult.MemoryTranslationUnit;
		if (translationUnit is null)
		{
			return;
		}

		translationUnit.SetValidOrigin();
	}

	private void BuildTranslationProposal(SearchResult searchResult, string proposal)
	{
		// A null or empty proposal leaves TranslationProposal as the SearchResult constructor set
		// it.
		if (!string.IsNullOrEmpty(proposal))
		{
			searchResult.TranslationProposal = _converter.ConvertToLingua(proposal, true);
			searchResult.TranslationProposal.SetValidOrigin();
		}
	}
}
