namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// A file command that the project manager shows in its files menu bar.
    /// </summary>
    public interface IManagerFileMenuBarCommand : IManagerFileCommand
    {
    }
}
