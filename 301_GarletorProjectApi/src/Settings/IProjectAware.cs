namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings page (or page category) that shows the settings of a project: the settings dialog gives it the
    /// project whose settings it shows (null for the defaults of the program or a template).
    /// </summary>
    public interface IProjectAware
    {
        IProject Project { get; set; }
    }
}
