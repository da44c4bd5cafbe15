/*
 * Declares a file-browsing contract whose single method returns an array of strings.
 */
namespace Garletor.TranslationStudio.Common.Files.Interfaces
{
    public interface IFilesBrowser
    {
        string[] BrowseFiles();
    }
}
