/*
 * Exercises Cascade<CascadeEntry> over fake machine translation providers. Each fake Engine
 * translates the source text with a delegate, gives a fixed base score and counts the calls it
 * receives. The tests cover how results from several entries are merged and ordered, how entries
 * that throw or cannot translate are reported, stopping after the first entry with results,
 * keeping only the best scores, per-entry penalties, and updates passing over providers that take
 * none.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Garletor.LanguagePlatform;
using Garletor.LanguagePlatform.Core;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Xunit;

namespace Garletor.TranslationStudio.Tests
{
	/// <summary>
	/// The cascade of the translation memory API, over machine translation providers made in the test.
	/// </summary>
	public class CascadeTests
	{
		private static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");
		private static readonly CultureInfo De = CultureInfo.GetCultureInfo("de-DE");

		/// <summary>
		/// Translates by a function of the source text, with a fixed score; the calls it gets are counted.
		/// </summary>
		private class Engine : AbstractMachineTranslationProvider
		{
			private readonly Func<string, string> _translate;

			/// <summary>
			/// With supportsTranslation set to false, the cascade passes the engine over without
			/// calling it at all.
			/// </summary>
			public Engine(string name, int score, Func<string, string> translate, bool supportsTranslation = true)
			{
				Name = name;
				Score = score;
				_translate = translate;
				SupportsTranslationValue = supportsTranslation;
			}

			public int Score { get; }
			public int Calls { get; set; }
			public bool SupportsTranslationValue { get; }
			public override bool SupportsTranslation => SupportsTranslationValue;
			/// <summary>
			/// The URI is built from the name, so each engine has its own.
			/// </summary>
			public override Uri Uri => new Uri("test.mt://" + Name);
			public override string Name { get; }
			public override IList<LanguagePair> SupportedLanguageDirections => new[] { new LanguagePair(En, De) };
			public override bool SupportsLanguageDirection(LanguagePair languageDirection) => true;
			public override ITranslationProviderLanguageDirection GetLanguageDirection(LanguagePair languageDirection) => new Direction(this, languageDirection);
			protected override ProviderStatusInfo GetStatusInfo() => new ProviderStatusInfo(true, "ok");

			/// <summary>
			/// Wraps the engine's en-US to de-DE direction in a cascade entry with the given
			/// penalty, which defaults to 0.
			/// </summary>
			public CascadeEntry Entry(int penalty = 0) => new CascadeEntry(GetLanguageDirection(new LanguagePair(En, De)), penalty);

			private class Direction : AbstractMachineTranslationProviderLanguageDirection
			{
				private readonly Engine _engine;

				public Direction(Engine engine, LanguagePair pair) : base(engine, pair)
				{
					_engine = engine;
				}

				protected override SearchResults SearchSingleSegmentInternal(SearchSettings settings, Segment segment)
				{
					// A single search goes through the batch path with a one-element array, so it
					// also counts as one call.
					return SearchMultipleSegmentsInternal(settings, new[] { segment })[0];
				}

				protected override IList<SearchResults> SearchMultipleSegmentsInternal(SearchSettings settings, IList<Segment> segments)
				{
					// Calls counts batch calls, not segments.
					_engine.Calls++;
					return segments.Select(source =>
					{
						string text = _engine._translate(source.ToString());
						// A null from the delegate gives no results for that segment. The stop
						// test relies on this to make the first engine answer only "known".
						if (text == null)
							return null;
						Segment target = new Segment(De);
						target.Add(text);
						SearchResults results = CreateSearchResultFromTranslation(source, target);
						// The base score is overwritten with the engine's fixed score, so ordering
						// and best-match filtering follow the scores given in the tests.
						results[0].ScoringResult.BaseScore = _engine.Score;
						return results;
					}).ToList();
				}
			}
		}

		private static TranslationUnit Unit(string source)
		{
			Segment segment = new Segment(En);
			segment.Add(source);
			// The target segment is empty, because only the source is searched.
			return new TranslationUnit(segment, new Segment(De));
		}

		private static string Target(SearchResult result) => result.MemoryTranslationUnit.TargetSegment.ToString();

		[Fact]
		public void SearchMergesTheEntriesResultsAndReportsTheEntriesPassedOver()
		{
			var first = new Engine("first", 80, s => "erste " + s);
			var failing = new Engine("failing", 90, s => throw new InvalidOperationException("engine down"));
			var noTranslation = new Engine("none", 90, s => "nie", supportsTranslation: false);
			var second = new Engine("second", 95, s => "zweite " + s);
			// From the tests' use, the first bool stops the cascade at the first entry with
			// results and the second keeps only the best matches; both are off here.
			var cascade = new Cascade<CascadeEntry>(new[] { first.Entry(), failing.Entry(), noTranslation.Entry(), second.Entry() },
				false, false, En, De);

			// The mask leaves the second unit out, so its merged result is null.
			SearchResultsMerged[] results = cascade.SearchTranslationUnitsMasked(new SearchSettings(),
				new[] { Unit("Haus"), Unit("skipped") }, new[] { true, false }, out IEnumerable<CascadeMessage> messages);

			Assert.Null(results[1]);
			// "zweite Haus" (score 95) comes before "erste Haus" (score 80). The failing engine
			// adds nothing and the non-translating one is never asked.
			Assert.Equal(new[] { "zweite Haus", "erste Haus" }, results[0].Results.Select(Target));
			// CascadeEntryIndex is the entry's position in the array given to the cascade: second
			// is at 3 and first at 0.
			Assert.Equal(new[] { 3, 0 }, results[0].Results.Select(r => r.CascadeEntryIndex));
			Assert.Equal(new[] { 0, 3 }, results[0].DocumentDetails.Keys.OrderBy(k => k));
			// Only entries that returned results are recorded as used.
			Assert.Equal(new[] { 0, 3 }, cascade.CascadeEntryIndexesUsed);
			Assert.Equal(0, noTranslation.Calls);
			var reported = messages.ToList();
			// Exactly two messages come back, in entry order: the exception from index 1, then the
			// missing translation support at index 2.
			Assert.Equal(2, reported.Count);
			Assert.Equal(CascadeMessageCode.TranslationProviderThrewException, reported[0].Code);
			Assert.Equal("engine down", reported[0].Exception.Message);
			Assert.Same(failing, reported[0].Entry.TranslationProviderLanguageDirection.TranslationProvider);
			Assert.Equal(CascadeMessageCode.TranslationProviderDoesNotSupportTranslation, reported[1].Code);
		}

		[Fact]
		public void EntriesAfterOneWithResultsAreNotAskedWhenTheCascadeStopsThere()
		{
			var first = new Engine("first", 70, s => s == "known" ? "bekannt" : null);
			var second = new Engine("second", 90, s => "zweite " + s);
			var cascade = new Cascade<CascadeEntry>(new[] { first.Entry(), second.Entry() }, true, false, En, De);

			SearchResultsMerged[] results = cascade.SearchTranslationUnits(new SearchSettings(), new[] { Unit("known"), Unit("new") });

			Assert.Equal(new[] { "bekannt" }, results[0].Results.Select(Target));
			Assert.Equal(new[] { "zweite new" }, results[1].Results.Select(Target));
			// The second engine is called only once, and the result for "known" holds only the
			// first engine's translation.
			Assert.Equal(1, second.Calls);
		}

		[Fact]
		public void OnlyTheBestScoredResultsStayWhenBestMatchesOnlyIsSet()
		{
			var cascade = new Cascade<CascadeEntry>(new[]
			{
				new Engine("a", 85, s => "a").Entry(), new Engine("b", 95, s => "b").Entry(), new Engine("c", 95, s => "c").Entry()
			}, false, true, En, De);

			SearchResultsMerged results = cascade.SearchTranslationUnit(new SearchSettings(), Unit("x"));

			// The 85 result is dropped and both 95 results stay. They are sorted because their
			// order relative to each other is not asserted.
			Assert.Equal(new[] { "b", "c" }, results.Results.Select(Target).OrderBy(t => t));
		}

		[Fact]
		public void EachEntrysPenaltyIsAppliedForItsSearchAndTheCallersIsKept()
		{
			var seen = new List<int>();
			SearchSettings settings = new SearchSettings();
			settings.AddPenalty(PenaltyType.ProviderPenalty, 3);
			Func<string, string> record = s =>
			{
				// Records the provider penalty that the settings hold at the moment each engine is
				// called.
				seen.Add(settings.FindPenalty(PenaltyType.ProviderPenalty)?.Malus ?? 0);
				return s;
			};
			var cascade = new Cascade<CascadeEntry>(new[] { new Engine("a", 90, record).Entry(5), new Engine("b", 90, record).Entry(0) },
				false, false, En, De);

			cascade.SearchTranslationUnit(settings, Unit("x"));

			// Each entry's own penalty, 5 and then 0, replaces the caller's 3 during that entry's
			// search. Afterwards the caller's 3 is back in place.
			Assert.Equal(new[] { 5, 0 }, seen);
			Assert.Equal(3, settings.FindPenalty(PenaltyType.ProviderPenalty).Malus);
		}

		[Fact]
		public void UpdatesPassOverProvidersThatTakeNone()
		{
			var engine = new Engine("mt", 90, s => s);
			var cascade = new Cascade<CascadeEntry>(new[] { engine.Entry() }, false, false, En, De);

			// A machine translation provider takes no updates, so the result is null and no entry
			// counts as used.
			Assert.Null(cascade.AddTranslationUnits(new[] { Unit("x") }, new ImportSettings()));
			Assert.Empty(cascade.CascadeEntryIndexesUsed);
			// The entry passed over is told in a message.
			Assert.Null(cascade.AddTranslationUnit(Unit("x"), new ImportSettings(), out IEnumerable<CascadeMessage> messages));
			Assert.Equal(CascadeMessageCode.TranslationProviderDoesNotSupportUpdate, Assert.Single(messages).Code);
		}
	}
}
