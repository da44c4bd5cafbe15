/*
 * Run formatting of one type combines by difference and intersection, and Any reports whether
 * something is set.
 */
namespace Garletor.FileTypeSupport.Filters.MicrosoftOffice.Core.Formatting
{
    internal interface IRunProperties<T> where T : IRunProperties<T>
    {
        T Diff(T other);
        T Intersect(T other);
        bool Any();
    }
}
