/*
 * Declares an empty class, so an instance carries no data beyond its type.
 */
namespace Garletor.TranslationStudio.Editor.Events
{
    internal class TQAsUpdateViewStatusEvent
    {
    }
}
