/*
 * Converts a concordance search response into SearchResults. Each accepted result's proposal is
 * converted to a translation unit, marked with a valid origin and duplicated. The copy receives
 * display user names from the result's metadata and backs the SearchResult, while the converted
 * original becomes its TranslationProposal. A HighlightsBcmVisitor walks either the source or the
 * target annotation content, and its highlight pairs become the matching concordance ranges next
 * to the match score.
 */
using Newtonsoft.Json;
using Garletor.ApiClientSdk.StudioTranslationBFF.ResponseModels.TranslationService;
using Garletor.BestMatchService.TranslationProvider.Converters;
using Garletor.Core.Bcm.BcmModel;
using Garletor.Core.Bcm.BcmModel.Common;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using System;
using System.Collections.Generic;

namespace Garletor.BestMatchService.TranslationProvider.Concordance
{
	/// <summary>
	/// Turns concordance answers into search results, keeping only plain-origin results; results
	/// without an origin are skipped.
	/// </summary>
	internal class ConcordanceResponseBuilder : IConcordanceResponseBuilder
	{
		/// <summary>
		/// Keys looked up in the result's insight metadata; each key that is present overwrites the
		/// matching display user name.
		/// </summary>
		private const string MetadataKey_CreationUserName = "CreationUserName";

		private const string MetadataKey_ChangeUserName = "ChangeUserName";

		private const string MetadataKey_UseUserName = "UseUserName";

		private readonly IBCMConverter _bcmConverter;

		public ConcordanceResponseBuilder(IBCMConverter bcmConverter)
		{
			_bcmConverter = bcmConverter;
		}

		public SearchResults BuildConcordanceResults(TranslationResponseV2 response, bool targetOnly)
		{
			SearchResults searchResults = new SearchResults();
			foreach (Garletor.ApiClientSdk.StudioTranslationBFF.Models.DotnetTranslationModels.Translation result in response.Results)
			{
				// A missing origin gives null, which is not "plain", so such results are skipped
				// as well.
				if (!(result.Origin?.Type != "plain"))
				{
					TranslationUnit lingua = _bcmConverter.ConvertToLingua(result.TranslationProposal);
					lingua.SetValidOrigin();
					// The copy is what UpdateSystemFieldsFromMetadata changes and what the
					// SearchResult is built around; lingua is attached only as the proposal.
					TranslationUnit translationUnit = lingua.Duplicate();
					HighlightsBcmVisitor highlightsBcmVisitor = new HighlightsBcmVisitor();
					// In target-only mode the highlights come from the target text, otherwise from
					// the source text, matching the side the search ran on.
					if (!targetOnly)
					{
						result.Insights.Annotation.SourceContent.AcceptVisitor(highlightsBcmVisitor);
					}
					else
					{
						result.Insights.Annotation.TargetContent.AcceptVisitor(highlightsBcmVisitor);
					}
					UpdateSystemFieldsFromMetadata(translationUnit, result.Insights.Metadata);
					SearchResult searchResult = new SearchResult(translationUnit)
					{
						TranslationProposal = lingua,
						ScoringResult = new ScoringResult
						{
							BaseScore = result.Statistics.Score.Match,
							MatchingConcordanceRanges = GetMatchingConcordanceRanges(highlightsBcmVisitor.Highlights)
						}
					};
					searchResult.SetTranslationSource(result);
					searchResults.Add(searchResult);
				}
			}
			return searchResults;
		}

		/// <summary>
		/// Each highlight with exactly two numbers becomes a range from position (0, first) to (0,
		/// second); for example [3, 7] gives From (0, 3) and Into (0, 7). Entries of any other
		/// length are dropped, and an empty list gives no ranges.
		/// </summary>
		private List<SegmentRange> GetMatchingConcordanceRanges(List<int[]> highlights)
		{
			List<SegmentRange> list = new List<SegmentRange>();
			foreach (int[] highlight in highlights)
			{
				if (highlight.Length == 2)
				{
					list.Add(new SegmentRange
					{
						From = new SegmentPosition(0, highlight[0]),
						Into = new SegmentPosition(0, highlight[1])
					});
				}
			}
			return list;
		}

		/// <summary>
		/// Null metadata or a null unit changes nothing; keys absent from the metadata leave the
		/// unit's existing values in place.
		/// </summary>
		private void UpdateSystemFieldsFromMetadata(TranslationUnit tu, Dictionary<string, string> metadata)
		{
			if (metadata != null && tu != null)
			{
				if (metadata.TryGetValue(MetadataKey_CreationUserName, out var creationUserName))
				{
					tu.SystemFields.CreationDisplayUsername = creationUserName;
				}
				if (metadata.TryGetValue(MetadataKey_ChangeUserName, out var changeUserName))
				{
					tu.SystemFields.ChangeDisplayUsername = changeUserName;
				}
				if (metadata.TryGetValue(MetadataKey_UseUserName, out var useUserName))
				{
					tu.SystemFields.UseDisplayUsername = useUserName;
				}
			}
		}
	}
}
