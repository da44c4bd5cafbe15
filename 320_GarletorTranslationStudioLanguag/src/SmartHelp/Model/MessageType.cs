/*
 * Kinds of help message: question, answer or citations.
 */
namespace Garletor.TranslationStudio.LanguageCloud.SmartHelp.Model
{
    public enum MessageType
    {
        Question,
        Answer,
        Citations
    }
}
