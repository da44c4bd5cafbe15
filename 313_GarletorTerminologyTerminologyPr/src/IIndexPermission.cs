/*
 * Read and write rights for one index, identified by its label.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface IIndexPermission
    {
        string Label { get; }
        bool Read { get; }
        bool Write { get; }
    }
}
