/*
 * Adds a read-only IsBidirectional flag to the core entry language contract.
 */
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    public interface IMultiTermEntryLanguage : IEntryLanguage
    {
        bool IsBidirectional { get; }
    }
}
