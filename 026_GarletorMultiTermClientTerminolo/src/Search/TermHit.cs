/*
 * Represents one term found in a termbase, and converts it from a term-access hit or a termbase
 * entry and back to a term-access hit. Filter recomputes MatchesFilter from the entry the provider
 * returns for Id. Equality and hashing use only the termbase, Id, Text and Index. Hits that differ
 * only in score, filter state, target language or termbase name therefore count as the same term.
 */
using System;
using System.Globalization;
using System.Linq;
using Garletor.MultiTerm.Client.TerminologyProvider.Entry;
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.MultiTerm.Client.TerminologyProvider.TerminologyPrioviders;
using Garletor.MultiTerm.Core.Common.Interfaces;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Search
{
    public class TermHit : ITermHit, IFilterable
    {
        #region fields
        private Garletor.Terminology.TerminologyProvider.Core.Entry _entry;
        #endregion //fields

        #region Constructor
        public TermHit()
        {
            this.MatchesFilter = true;
        }
        #endregion //Constructor
        #region ITermHit Members

        public ITerminologyProvider Termbase { get; set; }

        public string TermbaseName { get; set; }

        public ILanguage Index { get; set; }

        public ILanguage TargetIndex { get; set; }

        public int Id { get; set; }

        public string Text { get; set; }

        public int Score { get; set; }

        public bool MatchesFilter { get; set; }

        /// <summary>
        /// The first non-null entry is kept in _entry; while Termbase is null or GetEntry returns
        /// null, each read returns null and tries again.
        /// </summary>
        public Garletor.Terminology.TerminologyProvider.Core.Entry Entry => _entry ?? (_entry = Termbase?.GetEntry(Id));

        internal bool Filter(IFilterDefinition filter)
        {
            if (filter == null)
            {
                MatchesFilter = true;
                return true;
            }
            // Only a MultiTermEntry can be filtered; for any other entry MatchesFilter keeps its
            // current value, which the constructor set to true.
            if (Termbase.GetEntry(Id) is MultiTermEntry entry)
            {
                MatchesFilter = entry.ApplyFilter(filter, Index, TargetIndex);
            }
            return MatchesFilter;
        }

        /// <summary>
        /// Id must be a numeric string in the invariant culture, or int.Parse throws. Index is the
        /// termbase language whose Name equals the given index name, or null when none does.
        /// TargetIndex and TermbaseName stay unset.
        /// </summary>
        public static TermHit FromTermAccessTermHit(Garletor.MultiTerm.Client.TermAccess.Interfaces.ITermHit term, ITerminologyProvider termbase)
        {
            return new TermHit
            {
                Termbase = termbase,
                Id = int.Parse(term.Id, CultureInfo.InvariantCulture),
                Score = term.Score,
                Text = term.Text,
                MatchesFilter = term.MatchesFilter,
                Index = termbase.GetLanguages().SingleOrDefault(idx => idx.Name == term.Index)
            };
        }

        public static TermHit FromIEntry(Garletor.Terminology.TerminologyProvider.Core.Entry entry, ITerminologyProvider termbase, CultureInfo language)
        {
            // Text is the first term in the matching entry language, or empty. The hit scores 0,
            // is marked not matching, and takes the termbase's first language as Index whatever
            // culture was passed.
            var result = GetEntryLanguage(entry, language);
            var entryTerm = result?.Terms.FirstOrDefault();
            return new TermHit
                       {
                           Termbase = termbase,
                           Id = entry.Id,
                           Score = 0,
                           Text = entryTerm?.Value ?? string.Empty,
                           MatchesFilter = false,
                           Index = termbase.GetLanguages().FirstOrDefault()
                       };
        }

        private static Garletor.Terminology.TerminologyProvider.Core.EntryLanguage GetEntryLanguage(Garletor.Terminology.TerminologyProvider.Core.Entry entry, CultureInfo language)
        {
            // An exact locale match wins; otherwise one parent level is tried, so fr-CA falls back
            // to an fr entry language.
            var result = entry.Languages.FirstOrDefault(l => l.Locale.Equals(language));
            return result == null && language.Parent != null ? entry.Languages.FirstOrDefault(l => l.Locale.Equals(language.Parent)) : result;
        }

        public static Garletor.MultiTerm.Client.TermAccess.Interfaces.ITermHit ToLegacyTermHit(ITermHit term)
        {
            string termbaseName = string.Empty;
            if (term.Termbase != null)
            {
                // File-based termbases are identified by Id (their path) and others by Name in the
                // legacy format.
                termbaseName = term.Termbase is FileBasedMultiTermTerminologyProvider
                    ? term.Termbase.Id 
                    : term.Termbase.Name;
            }
            // Id is written in the invariant culture so FromTermAccessTermHit can parse it back,
            // e.g. 42 becomes "42"; Index is null when the hit has no language.
            return new Garletor.MultiTerm.Client.TermAccess.DataContainers.TermHit
                                  {     
                                      Id = term.Id.ToString(CultureInfo.InvariantCulture),
                                      Score = term.Score,
                                      Text = term.Text,
                                      Termbase = termbaseName,
                                      MatchesFilter = term.MatchesFilter,
                                      Index = term.Index?.Name
                                  };
        }
        #endregion



        #region Overrides

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Only TermHit instances can be equal, though the comparison below works on ITermHit.
            if (!(obj is TermHit))
            {
                return false;
            }
            return Equals(obj as ITermHit);
        }

        private bool Equals(ITermHit obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            return Equals(obj.Termbase, Termbase) && Equals(obj.Id, Id) && Equals(obj.Text, Text) &&
                   Equals(obj.Index, Index);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                int result = Termbase != null ? Termbase.GetHashCode() : 0;
                // The same four fields as Equals, so equal hits hash alike; unchecked lets the
                // multiply by 397 wrap on overflow.
                result = (result * 397) ^ Id.GetHashCode() ;
                result = (result*397) ^ (Text != null ? Text.GetHashCode() : 0);
                result = (result*397) ^ (Index != null ? Index.GetHashCode() : 0);
                return result;
            }
        }

        public override string ToString()
        {
            return Text;
        }
        #endregion //Overrides
    }
}
