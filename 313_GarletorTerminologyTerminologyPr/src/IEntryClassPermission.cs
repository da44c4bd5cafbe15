/*
 * Read and write rights for one entry class, identified by numeric id and name.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface IEntryClassPermission
    {
        int Id { get; }
        bool IsDefault { get; }
        string Name { get; }
        bool Read { get; }
        bool Write { get; }
    } 
}
