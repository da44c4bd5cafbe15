namespace Garletor.TranslationStudio.Editor.TranslationEditor.Intellisense
{
    /// <summary>
    /// How the suggestion window works with an input method, by the value of the IME intellisense behaviour: after
    /// the input is confirmed, or inserting as it is composed (the editor keeps the focus for the composition).
    /// </summary>
    public enum IMECompatibilityBehavior
    {
        ConfirmedInput = IntellisenseBehavior.ConfirmedInput,

        Insert = IntellisenseBehavior.IntellisenseWindow
    }
}
