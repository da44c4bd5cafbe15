using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Garletor.LanguagePlatform.Core;

namespace Garletor.LanguagePlatform.TranslationMemory
{
	/// <summary>
	/// The results of one search, with the searched segment.
	/// </summary>
	[DataContract]
	public class SearchResults : IEnumerable<SearchResult>
	{
		/// <summary>
		/// Best score first; of equal scores, the latest changed first.
		/// </summary>
		public const string DefaultSortOrder = "Sco/D ChD/D";

		/// <summary>
		/// Best score first; of equal scores, the most used first.
		/// </summary>
		public const string DefaultSortOrderConcordance = "Sco/D UsC/D";

		public SearchResults()
		{
			Results = new List<SearchResult>();
		}

		public SearchResults(SortSpecification sortOrder)
			: this()
		{
			SortOrder = sortOrder;
		}

		[DataMember]
		public List<SearchResult> Results { get; set; }

		[DataMember]
		public Segment SourceSegment { get; set; }

		[DataMember]
		public long SourceHash { get; set; }

		/// <summary>
		/// The counts of the searched segment's tokens.
		/// </summary>
		[DataMember]
		public WordCounts SourceWordCounts { get; set; }

		public SortSpecification SortOrder { get; set; }

		/// <summary>
		/// Whether the results hold different translations of the same source (see
		/// <see cref="CheckForMultipleTranslations"/>).
		/// </summary>
		[DataMember]
		public bool MultipleTranslations { get; set; }

		/// <summary>
		/// The placeables of the searched segment.
		/// </summary>
		[DataMember]
		public List<Placeable> DocumentPlaceables { get; set; }

		public int Count => Results.Count;

		public SearchResult this[int index] => Results[index];

		public void Add(SearchResult result)
		{
			Results.Add(result);
		}

		public void Clear()
		{
			Results.Clear();
		}

		/// <summary>
		/// Keeps the first <paramref name="maxResults"/> results.
		/// </summary>
		public void Cap(int maxResults)
		{
			if (maxResults >= 0 && Results.Count > maxResults)
				Results.RemoveRange(maxResults, Results.Count - maxResults);
		}

		/// <summary>
		/// Takes over the other results; of two results with the same source and target text, the
		/// one with the better score stays.
		/// </summary>
		public void Merge(SearchResults other)
		{
			if (other == null)
				return;
			foreach (SearchResult r in other.Results)
			{
				int i = Results.FindIndex(x => SameContent(x, r));
				if (i < 0)
					Results.Add(r);
				else if (Score(r) > Score(Results[i]))
					Results[i] = r;
			}
		}

		private static bool SameContent(SearchResult a, SearchResult b)
		{
			TranslationUnit x = a.MemoryTranslationUnit, y = b.MemoryTranslationUnit;
			if (x == null || y == null)
				return false;
			return string.Equals(x.SourceSegment?.ToString(), y.SourceSegment?.ToString(), StringComparison.Ordinal)
				&& string.Equals(x.TargetSegment?.ToString(), y.TargetSegment?.ToString(), StringComparison.Ordinal);
		}

		private static int Score(SearchResult r)
		{
			return r.ScoringResult == null ? 0 : r.ScoringResult.Match;
		}

		/// <summary>
		/// Where several exact matches of the same source give different translations, each of
		/// them gets the settings' multiple-translations penalty.
		/// </summary>
		public void CheckForMultipleTranslations(SearchSettings settings)
		{
			Penalty penalty = settings?.FindPenalty(PenaltyType.MultipleTranslations);
			if (penalty == null || penalty.Malus <= 0)
				return;
			var groups = Results.Where(r => r.ScoringResult != null && r.ScoringResult.IsExactMatch && r.MemoryTranslationUnit != null)
				.GroupBy(r => r.MemoryTranslationUnit.SourceSegment?.ToString() ?? string.Empty);
			foreach (var g in groups)
			{
				if (g.Select(r => r.MemoryTranslationUnit.TargetSegment?.ToString()).Distinct().Count() < 2)
					continue;
				foreach (SearchResult r in g)
					r.ScoringResult.ApplyPenalty(new AppliedPenalty(PenaltyType.MultipleTranslations, penalty.Malus));
			}
		}

		/// <summary>
		/// Sorts by the criteria in turn: Sco (score), ChD, CrD, UsD (change, creation and last
		/// use dates), UsC (use count), or the name of a field of the units.
		/// </summary>
		public void Sort(SortSpecification sortSpecification)
		{
			if (sortSpecification == null || sortSpecification.Count == 0)
				return;
			List<SearchResult> sorted = Results.ToList();
			sorted.Sort((a, b) =>
			{
				foreach (SortSpecification.SortCriterium c in sortSpecification.Criteria)
				{
					int cmp = CompareBy(c.FieldName, a, b);
					if (cmp != 0)
						return c.Direction == SortSpecification.SortDirection.Ascending ? cmp : -cmp;
				}
				return 0;
			});
			Results = sorted;
			SortOrder = sortSpecification;
		}

		private static int CompareBy(string field, SearchResult a, SearchResult b)
		{
			TranslationUnit x = a.MemoryTranslationUnit, y = b.MemoryTranslationUnit;
			switch (field.ToLowerInvariant())
			{
				case "sco":
					return Score(a).CompareTo(Score(b));
				case "chd":
					return (x?.SystemFields?.ChangeDate ?? DateTime.MinValue).CompareTo(y?.SystemFields?.ChangeDate ?? DateTime.MinValue);
				case "crd":
					return (x?.SystemFields?.CreationDate ?? DateTime.MinValue).CompareTo(y?.SystemFields?.CreationDate ?? DateTime.MinValue);
				case "usd":
					return (x?.SystemFields?.UseDate ?? DateTime.MinValue).CompareTo(y?.SystemFields?.UseDate ?? DateTime.MinValue);
				case "usc":
					return (x?.SystemFields?.UseCount ?? 0).CompareTo(y?.SystemFields?.UseCount ?? 0);
				default:
					return string.Compare(x?.GetValue(field)?.GetValueString(), y?.GetValue(field)?.GetValueString(), StringComparison.OrdinalIgnoreCase);
			}
		}

		public IEnumerator<SearchResult> GetEnumerator()
		{
			return Results.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
