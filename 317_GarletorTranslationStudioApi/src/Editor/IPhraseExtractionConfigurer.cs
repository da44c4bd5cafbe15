/*
 * Configures phrase extraction and adds, deletes or updates extractions from string descriptions;
 * returns the current configuration.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
    public interface IPhraseExtractionConfigurer
    {
        void Configure(string info);
        void AddExtraction(string info);
        void DeleteExtraction(string tmInfo);
        void UpdateExtraction(string info);

        string GetCurrentConfiguaration();
    }
}
