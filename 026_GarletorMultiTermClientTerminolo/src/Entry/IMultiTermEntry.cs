/*
 * Adds to the core entry contract a check of the entry against a filter for a language pair.
 */
using Garletor.MultiTerm.Client.TerminologyProvider.Termbase;
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    public interface IMultiTermEntry : IEntry
    {
        bool ApplyFilter(IFilterDefinition filter, ILanguage source, ILanguage target);
    }
}
