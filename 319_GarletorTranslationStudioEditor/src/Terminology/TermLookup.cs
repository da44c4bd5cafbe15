using System;
using System.Collections.Generic;
using System.Linq;
using Garletor.TranslationResourcesApi.TB;
using Garletor.TranslationResourcesApi.TB.Search;

namespace Garletor.TranslationStudio.Editor.Terminology
{
	/// <summary>
	/// The search a document's termbase provider hands out: searches and recognises terms in the termbases of its
	/// contexts, each in its source index for the translations in its target index (with <see cref="MatchIndexes"/>,
	/// in the indexes named <see cref="Source"/> and <see cref="Target"/> where a termbase has them).
	/// </summary>
	internal class TermLookup : ITerminologySearch
	{
		public IList<TermbaseContext> TermbaseContextList { get; set; } = new List<TermbaseContext>();
		public SearchMode SearchMode { get; set; } = SearchMode.Normal;
		public SearchOrder SearchOrder { get; set; }
		public string Source { get; set; }
		public string Target { get; set; }
		public bool TargetRequired { get; set; }
		public bool MatchIndexes { get; set; }
		public bool IgnoreFilters { get; set; }
		public int MinMatch { get; set; }
		public int SearchDepth { get; set; } = 200;
		public int RepetitionThreshold { get; set; }
		public short SearchSplitTerms { get; set; }
		public bool EnableTwoLetterTermRecognition { get; set; }

		/// <summary>
		/// Whether a recognised term must have the case it has in the text.
		/// </summary>
		public bool MatchCase { get; set; }

		/// <summary>
		/// Whether a term of an entry that another term of the text already found (its synonym) is a hit of its own.
		/// </summary>
		public bool ShowSynonyms { get; set; } = true;

		/// <summary>
		/// The terms of each termbase that the text holds (matching case where <see cref="MatchCase"/> asks for it), from
		/// the minimum match on, at most
		/// <paramref name="termbaseMaxHits"/> a termbase; one hit a term text unless homonyms are included, one an entry
		/// unless <see cref="ShowSynonyms"/>, and none over another's place in the text unless overlapping terms are allowed.
		/// </summary>
		public List<TermRecognitionHit> RecognizeTerms(string text, short termbaseMaxHits, bool includeHomonyms = true, bool allowOverlappingTerms = false)
		{
			var hits = new List<TermRecognitionHit>();
			foreach (var context in Contexts())
			{
				var found = context.Termbase.Search(text, context.SourceIndex, context.TargetIndex, SearchDepth, SearchMode.Fuzzy, TargetRequired)
					.Where(result => result.Score >= MinMatch && !string.IsNullOrEmpty(result.Text) && (result.Text.Length >= 3 || EnableTwoLetterTermRecognition));
				var termbaseHits = 0;
				foreach (var result in found)
				{
					var start = text.IndexOf(result.Text, MatchCase ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase);
					if (start < 0 || termbaseMaxHits > 0 && termbaseHits >= termbaseMaxHits
						|| !includeHomonyms && hits.Any(hit => string.Equals(hit.Text, result.Text, StringComparison.CurrentCultureIgnoreCase))
						|| !ShowSynonyms && hits.Any(hit => hit.Id == result.Id && hit.Termbase == context.Termbase)
						|| !allowOverlappingTerms && hits.Any(hit => hit.Positions.Any(p => start < p.Start + p.Length && p.Start < start + result.Text.Length)))
					{
						continue;
					}
					var hit = new TermRecognitionHit(result.Id, result.Text, result.Score, context, text) { TermbaseName = context.Termbase.Name };
					hit.Positions.Add(new MarkupPosition { Start = start, Length = result.Text.Length });
					hits.Add(hit);
					termbaseHits++;
				}
			}
			return hits;
		}

		/// <summary>
		/// The terms the termbases find for the text, from the minimum match on.
		/// </summary>
		public List<TermHit> SearchTerm(string text)
		{
			return Contexts().SelectMany(context => context.Termbase.Search(text, context.SourceIndex, context.TargetIndex, SearchDepth, SearchMode, TargetRequired)
				.Where(result => result.Score >= MinMatch)
				.Select(result => new TermHit
				{
					Termbase = context.Termbase,
					TermbaseName = context.Termbase.Name,
					SourceIndex = context.SourceIndex,
					TargetIndex = context.TargetIndex,
					Id = result.Id,
					Text = result.Text,
					Score = result.Score
				})).ToList();
		}

		private IEnumerable<TermbaseContext> Contexts()
		{
			foreach (var context in TermbaseContextList.Where(c => c.Termbase != null))
			{
				var languages = MatchIndexes ? context.Termbase.GetLanguages() : new List<ILanguage>();
				var searched = !MatchIndexes ? context : new TermbaseContext
				{
					Termbase = context.Termbase,
					SourceIndex = languages.FirstOrDefault(l => l.Name == Source) ?? context.SourceIndex,
					TargetIndex = languages.FirstOrDefault(l => l.Name == Target) ?? context.TargetIndex
				};
				if (searched.SourceIndex != null)
				{
					yield return searched;
				}
			}
		}
	}
}
