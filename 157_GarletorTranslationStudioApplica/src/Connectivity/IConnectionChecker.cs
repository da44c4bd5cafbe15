/*
 * Declares a connection checker whose checking is controlled through Start and Stop.
 */
namespace Garletor.TranslationStudio.Application.Connectivity
{
    public interface IConnectionChecker
    {
        void Start();
        void Stop();
    }
}
