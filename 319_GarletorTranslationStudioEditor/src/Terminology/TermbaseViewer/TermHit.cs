/*
 * Term hit used by the termbase viewer, with factories from the client library's term hit and from
 * an entry, and a conversion back to the library type. Entry is fetched lazily from Termbase by Id
 * on first read and cached. TargetIndex and TermbaseName are never set by these factories.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.MultiTerm.Client.TermAccess.DataContainers;
using Garletor.MultiTerm.Client.TerminologySearch;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.Terminology.TerminologyProvider.Core;
using TermbaseId = Garletor.Terminology.TerminologyProvider.Core.TerminologyProviderType;

namespace Garletor.TranslationStudio.Editor.Terminology.TermbaseViewer
{
	internal class TermHit : ITermHit
	{
		/// <summary>
		/// Cache for Entry, filled on the first read that has a termbase.
		/// </summary>
		private IEntry _entry;

		#region ITermHit Members

		public IEntry Entry
		{
			get
			{
				// A null Termbase leaves Entry null. A null result from GetEntry is not cached, so
				// the next read asks again.
				if (_entry == null && Termbase != null)
				{
					_entry = Termbase.GetEntry(Id);
				}
				return _entry;
			}
		}

        public int Id { get; set; }
        public ILanguage Index { get; set; }
        public int Score { get; set; }
        public ILanguage TargetIndex { get; set; }
        public ITerminologyProvider Termbase { get; set; }
        public string TermbaseName { get; set; }
        public string Text { get; set; }
		public bool MatchesFilter { get; set; }

		#endregion

		public static TermHit FromTermAccessTermHit(MultiTerm.Client.TermAccess.Interfaces.ITermHit term, ITerminologyProvider termbase)
		{
			// int.Parse uses the current culture and throws on a non-numeric id. SingleOrDefault
			// yields a null Index when no language name matches, and throws if two languages share
			// the name.
			return new TermHit
			{
				Termbase = termbase,
				Id = int.Parse(term.Id),
				Score = term.Score,
				Text = term.Text,
				MatchesFilter = term.MatchesFilter,
				Index = termbase.GetLanguages().SingleOrDefault(idx => idx.Name == term.Index)
			};
		}

		public static TermHit FromIEntry(IEntry term, ITerminologyProvider termbase)
		{
			// Score 0 and empty Text mark a hit built from an entry rather than a search. Index is
			// the entry's first language, or null when it has none.
			return new TermHit
			{
				Termbase = termbase,
				Id = term.Id,
				Score = 0,
				Text = String.Empty,
				MatchesFilter = false,
				Index = term.Languages.FirstOrDefault()
			};
		}

		public static MultiTerm.Client.TermAccess.Interfaces.ITermHit ToLegacyTermHit(ITermHit term)
		{
			// Id is formatted with the invariant culture, so 42 becomes "42". Termbase is the Id
			// for the WinTerm type and the Name otherwise, or an empty string when absent. A null
			// Index becomes a null name.
			MultiTerm.Client.TermAccess.DataContainers.TermHit retval = new MultiTerm.Client.TermAccess.DataContainers.TermHit()
			{
				Id = term.Id.ToString(CultureInfo.InvariantCulture),
				Score = term.Score,
				Text = term.Text,
				Termbase = term.Termbase != null ? (term.Termbase.Type == TermbaseId.WinTerm ? term.Termbase.Id : term.Termbase.Name) : String.Empty,
				MatchesFilter = term.MatchesFilter,
				Index = term.Index != null ? term.Index.Name : null
			};
			return retval;
		}
	}
}
