/*
 * Describes a stored termbase filter. Active is its only settable member, so callers can switch
 * the filter on or off.
 */
namespace Garletor.Terminology.TerminologyProvider.Core
{
    public interface IFilterDefinition
    {
        bool Active { get; set; }
        string Content { get; }
        string Description { get; }
        int ID { get; }
        bool IsSystemObject { get; }
        string Name { get; }
        string Owner { get; }
        bool ReadOnly { get; }
    }
}
