namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// A filter of a termbase, which narrows the entries the project uses.
    /// </summary>
    public interface IProjectTermbaseFilter
    {
        int Id { get; }

        string Name { get; }
    }
}
