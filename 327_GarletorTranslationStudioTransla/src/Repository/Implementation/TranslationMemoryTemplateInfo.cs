/*
 * Carries the file path of a translation memory template behind the template-info interface; the
 * path is fixed at construction and returned as given, without checks.
 */
namespace Garletor.TranslationStudio.TranslationMemoryManager.Repository.Implementation
{
    internal class TranslationMemoryTemplateInfo : ITranslationMemoryTemplateInfo
    {
        private readonly string _tmTemplateFilePath;

        public TranslationMemoryTemplateInfo(string tmTemplateFilePath)
        {
            _tmTemplateFilePath = tmTemplateFilePath;
        }

        public string FilePath => _tmTemplateFilePath;
    }
}
