/*
 * Empty marker message that asks for the hit list settings dialog.
 */
namespace Garletor.TranslationStudio.Editor.Terminology.Events
{
    internal class RequestHitListSettingsDialogEvent
    {
    }
}
