namespace Garletor.FileTypeSupport.Filters.BilingualExcel.Parser.Models.Formatting
{
    /// <summary>
    /// A set of formatting values that can be compared with another of its kind, as the tag pair merger does.
    /// </summary>
    internal interface IRunProperties<T>
    {
        bool IsEmpty { get; }

        bool Any();

        T Diff(T other);

        T Intersect(T other);

        T Union(T other);
    }
}
