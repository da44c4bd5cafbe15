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
        None,
        /// <summary>
        /// A translatable file opened where it is on disk, in a project made for it (an in-place project); the
        /// project keeps it as a translatable file.
        /// </summary>
        InPlace
    }
}
