namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings page or category that works on one language direction of a project or template, which its host
    /// hands it.
    /// </summary>
    public interface ILanguageDirectionAware
    {
        ILanguageDirection LanguageDirection { get; set; }
    }
}
