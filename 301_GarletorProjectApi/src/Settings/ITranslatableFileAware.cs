namespace Garletor.ProjectApi.Settings
{
    /// <summary>
    /// A settings page that works on one translatable file, which its host hands it.
    /// </summary>
    public interface ITranslatableFileAware
    {
        ITranslatableFile TranslatableFile { get; set; }
    }
}
