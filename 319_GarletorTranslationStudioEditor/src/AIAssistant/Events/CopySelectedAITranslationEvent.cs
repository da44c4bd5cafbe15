/*
 * Payload-free marker event visible only within this assembly; its type alone is the signal.
 */
namespace Garletor.TranslationStudio.Editor.AIAssistant.Events;

internal class CopySelectedAITranslationEvent;
