/*
 * Adds an integer MultiMediaId to the core entry field contract.
 */
using Garletor.Terminology.TerminologyProvider.Core;

namespace Garletor.MultiTerm.Client.TerminologyProvider.Entry
{
    public interface IMultiTermEntryField : IEntryField
    {
        int MultiMediaId { get; }
    }
}
