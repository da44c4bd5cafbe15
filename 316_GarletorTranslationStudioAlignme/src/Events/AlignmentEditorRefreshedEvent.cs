namespace Garletor.TranslationStudio.AlignmentEditor.Events
{
    /// <summary>
    /// Signals that the alignment editor has been refreshed
    /// </summary>
    public class AlignmentEditorRefreshedEvent
    {

    }
}
