/*
 * Holds one identifier string, set in the constructor and read-only afterwards.
 */
namespace Garletor.TranslationStudio.Editor.Events
{
    internal class EditorShowViewPartEvent
    {
        public EditorShowViewPartEvent(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
