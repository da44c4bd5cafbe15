namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings page or category that works on a project template, which its host hands it.
    /// </summary>
    public interface IProjectTemplateAware
    {
        IProjectTemplate ProjectTemplate { get; set; }
    }
}
