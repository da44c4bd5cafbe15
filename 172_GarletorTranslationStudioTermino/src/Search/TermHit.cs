/*
 * Holds one search hit, which names a termbase entry by Id and loads the full entry only when it
 * is first read. FromIEntry builds a hit from an entry already in hand.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.TranslationStudio.Terminology.Search
{
	public class TermHit
	{
		public TermHit()
		{
			Score = 0;
		}

		public ITerminologyProvider Termbase { get; set; }
		public ILanguage SourceIndex { get; set; }
		public ILanguage TargetIndex { get; set; }
		public string TermbaseName { get; set; }
		public int Id { get; set; }
		public string Text { get; set; }
		public int Score { get; set; }

		/// <summary>
		/// When nothing is cached and a termbase is set, this fetches the entry by Id and caches
		/// it; a null result is not cached, so the entry is fetched again on the next read.
		/// </summary>
		public Entry Entry
		{
			get
			{
				// missing we need to fetch it now
				if (_entry == null && Termbase != null)
				{
					_entry = Termbase.GetEntry(Id);
				}

				return _entry;
			}

			set => _entry = value;
		}

		public bool MatchesFilter { get; set; }

		public static TermHit FromIEntry(Entry entry, ITerminologyProvider termbase, CultureInfo language)
		{
			var entryLanguage = GetEntryLanguage(entry, language);
			var term = entryLanguage?.Terms.FirstOrDefault();
			// If no language matches or it has no terms, Text is set to an empty string rather
			// than null.
			var termText = term?.Value ?? string.Empty;

			return new TermHit
			{
				Termbase = termbase,
				Id = entry.Id,
				Score = 0,
				Text = termText,
				MatchesFilter = false,
				SourceIndex = termbase.GetLanguages().FirstOrDefault()
			};
		}

		private static EntryLanguage GetEntryLanguage(Entry entry, CultureInfo language)
		{
			// Tries the exact culture first; for example, de-AT against an entry with only de
			// fails here and then matches de through Parent.
			var match = entry.Languages.FirstOrDefault(l => l.Locale.Equals(language));

			if (match == null && language.Parent != null)
			{
				match = entry.Languages.FirstOrDefault(l => l.Locale.Equals(language.Parent));
			}

			return match;
		}

		private Entry _entry;

	}
}
