/*
 * Runs the cloud login step through a single Execute call.
 */
namespace Garletor.TranslationStudio.LanguageCloud.Interfaces
{
    public interface ICloudLoginWorker
    {
        void Execute();
    }
}
