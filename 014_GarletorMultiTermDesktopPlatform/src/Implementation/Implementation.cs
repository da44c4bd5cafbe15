/*
 * Holds the startup mode enum, whose default value is NewInstance, and a generic per-item
 * inclusion filter.
 */
namespace Garletor.MultiTerm.Desktop.Platform.Implementation
{
    internal enum StartupMode
    {
        NewInstance,
        ExistingInstance,
        NewWindow
    }

    internal interface IListFilter<T>
    {
        bool ShouldInclude(T item);
    }
}
