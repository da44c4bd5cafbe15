/*
 * Describes an input model definition with its content, owner, read-only and default flags, and
 * usability level.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface IInputModelDefinition
    {
        string Content { get; }
        string Description { get; }
        bool IsSytemObject { get; }
        string Name { get; }
        string Owner { get; }
        bool ReadOnly { get; }
        bool IsDefault { get; }
        ObjectUsability Usability { get; }
    } 
}
