/*
 * Payload-free marker event; its type alone carries the apply signal to subscribers.
 */
namespace Garletor.TranslationStudio.Editor.AIAssistant.Events;

public class ApplySelectedAITranslationEvent;
