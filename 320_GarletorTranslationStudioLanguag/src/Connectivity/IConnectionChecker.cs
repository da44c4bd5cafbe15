/*
 * Begins and ends connectivity checking through paired Start and Stop calls.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Connectivity
{
    public interface IConnectionChecker
    {
        void Start();

        void Stop();
    }
}
