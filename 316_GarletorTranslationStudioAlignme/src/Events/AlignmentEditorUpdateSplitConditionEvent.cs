namespace Garletor.TranslationStudio.AlignmentEditor.Events
{
    /// <summary>
    /// Signals that the split conditions of the alignment editor need to be updated.
    /// </summary>
    public class AlignmentEditorUpdateSplitConditionEvent
    {

    }
}
