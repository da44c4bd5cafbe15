namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings page (or page category) that shows the settings of a project: the settings dialog gives it the
    /// project whose settings it shows (null for the defaults of the program or a template). A verifier that works on the
    /// project's resources (its termbases) is given the project whose files the verification task verifies.
    /// </summary>
    public interface IProjectAware
    {
        IProject Project { get; set; }
    }
}
