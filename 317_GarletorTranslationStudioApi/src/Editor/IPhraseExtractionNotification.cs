/*
 * Phrase extraction status values and a callback signalling completed extraction for a tmInfo
 * string.
 */
namespace Garletor.TranslationStudio.Api.Editor
{
    public enum PhraseExtractionStatus
    {
        Unknown, Started, Completed, Failed
    }

    public interface IPhraseExtractionNotification
    {
        void PhraseExtractionCompleted(string tmInfo);
    }
}
