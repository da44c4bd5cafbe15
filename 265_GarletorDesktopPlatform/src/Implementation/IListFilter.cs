/*
 * Predicate contract: ShouldInclude returns true for each item to keep.
 */
namespace Garletor.Desktop.Platform.Implementation
{
    internal interface IListFilter<T>
    {
        bool ShouldInclude(T item);
    }
}
