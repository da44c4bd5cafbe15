/*
 * Levels of database logging that the storage's BeginLogging accepts.
 */
namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    internal enum DbLoggingLevel
    {
        none,
        level1,
        level2
    }
}
