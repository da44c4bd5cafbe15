namespace Garletor.ProjectApi.Implementation
{
    /// <summary>
    /// Tells whether a translation provider of a project's cascade is left out of the cascade
    /// being built: true leaves it out.
    /// </summary>
    public delegate bool ProjectCascadeEntryDataFilterFunction(ProjectCascadeEntryData entryData);
}
