/*
 * Holds a text with a from and an upto text offset as one autocorrect exclusion; the values can be
 * set only through the constructor.
 */
namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

/// <summary>
/// Entry for exception as text
/// </summary>
internal class AutoCorrectExclusionEntry
{
    public string Text { get; private set; }
    public int FromTextOffset { get; private set; }

    public int UptoTextOffset { get; private set; }

    public AutoCorrectExclusionEntry(string text, int fromTextOffset, int uptoTextOffset)
    {
        Text = text;
        FromTextOffset = fromTextOffset;
        UptoTextOffset = uptoTextOffset;
    }
}
