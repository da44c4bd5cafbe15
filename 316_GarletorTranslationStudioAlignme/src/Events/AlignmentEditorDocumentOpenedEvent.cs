/*
 * Carries no data; an instance signals only through its type.
 */
namespace Garletor.TranslationStudio.AlignmentEditor.Events
{
    public class AlignmentEditorDocumentOpenedEvent
    {
        public AlignmentEditorDocumentOpenedEvent()
        {

        }
    }
}
