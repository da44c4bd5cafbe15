using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.LanguagePlatform.TranslationMemoryMigrationApi
{
    /// <summary>
    /// Represents a legacy translation memory which can be exported to a .tmx file.
    /// </summary>
    public interface IExportableLegacyTranslationMemory : ILegacyTranslationMemory
    {
        /// <summary>
        /// Creates a translation memory exporter used to export this translation memory to a .tmx file.
        /// </summary>
        /// <param name="tmxFilePath">The .tmx translation memory file path.</param>
        /// <returns>The created translation memory exporter instance.</returns>
        ITranslationMemoryExporter CreateExporter(string tmxFilePath);
    }
}
