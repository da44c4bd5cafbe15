namespace Garletor.FileTypeSupport.Framework.Core.Settings
{
    /// <summary>
    /// A settings control given the settings it edits.
    /// </summary>
    public interface IFileTypeSettingsAware<TSettings>
    {
        TSettings Settings { get; set; }
    }
}
