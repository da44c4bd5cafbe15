namespace Garletor.TranslationStudio.Api.Common
{
    /// <summary>
    /// A file command that the project manager shows in the files menu.
    /// </summary>
    public interface IManagerFileMenuCommand : IManagerFileCommand
    {
    }
}
