namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
    /// <summary>
    /// Only two values: the batch lookup search, and every other TU read.
    /// </summary>
    internal enum ReadTuContext
    {
        // batch TU story search in lookup
        batchSearch,

        // other situations
        other
    }
}
