namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// A language index of a termbase.
    /// </summary>
    public interface IProjectTermbaseIndex
    {
        string Name { get; }
    }
}
