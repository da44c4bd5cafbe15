/*
 * Declares a single operation that opens a given URL in a browser.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface IProcessStarter
    {
        void StartBrowser(string url);
    }
}
