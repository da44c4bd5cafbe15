namespace Garletor.ProjectApi
{
    /// <summary>
    /// The role a file plays in a project.
    /// </summary>
    public enum FileRole
    {
        Unknown,
        Translatable,
        Reference,
        Localizable,
        Auxiliary
    }
}
