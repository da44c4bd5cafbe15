namespace Garletor.ProjectApi.TermbaseApi
{
    /// <summary>
    /// The order in which the termbases of a project are searched.
    /// </summary>
    public enum TermbaseSearchOrder
    {
        Hierarchical,
        Sequential,
        Parallel
    }
}
