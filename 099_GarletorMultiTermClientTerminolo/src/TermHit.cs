/*
 * Declares IFilterable and IHitTerm. IHitTerm extends IComparable<IHitTerm>, so its implementers
 * define an ordering of hits, and it declares MatchesFilter itself instead of inheriting
 * IFilterable.
 */
using Garletor.Terminology.TerminologyProvider.Core;
using System;

namespace Garletor.MultiTerm.Client.TerminologySearch
{
    public interface IFilterable
    {
        bool MatchesFilter { get; }
    }

    public interface IHitTerm : IComparable<IHitTerm>
    {
        ITerminologyProvider Termbase { get; }
        ILanguage SourceIndex { get; }
        ILanguage TargetIndex { get; }
        string Term { get; }
        int EntryId { get; }
        int Score { get; }
        bool MatchesFilter { get; }
    }
}
