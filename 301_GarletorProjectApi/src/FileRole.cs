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
        Auxiliary,
        /// <summary>
        /// No role: what a choice of role holds before one is made, or for files of several roles.
        /// </summary>
        None
    }
}
