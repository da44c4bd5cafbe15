/*
 * Extends the core entry term with filter matching for a language pair, exposing whether it
 * matched and which filter.
 */
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    public interface IMultiTermIEntryTerm : IEntryTerm
    {
        bool IsMatch { get;}
        IFilterDefinition MatchedFilter { get;}
        bool ApplyFilter(IFilterDefinition filter, ILanguage source, ILanguage target);
    }
}
