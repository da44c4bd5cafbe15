using System.Text;
using Garletor.FileTypeSupport.Framework.BilingualApi;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

/// <summary>
/// The plain text of a segment as the editor shows it to the user: its text, in tags and other markers too, without
/// the text of deleted revisions.
/// </summary>
internal class SegmentTextExtractor : ITextExtractor
{
    public string GetPlainText(ISegment segment)
    {
        var text = new StringBuilder();
        Append(segment, text);
        return text.ToString();
    }

    private static void Append(IAbstractMarkupDataContainer container, StringBuilder text)
    {
        foreach (var item in container)
        {
            if (item is IText textItem)
            {
                text.Append(textItem.Properties.Text);
            }
            else if (item is IRevisionMarker revision && revision.Properties.RevisionType == RevisionType.Delete)
            {
                continue;
            }
            else if (item is ILockedContent locked)
            {
                Append(locked.Content, text);
            }
            else if (item is IAbstractMarkupDataContainer inner)
            {
                Append(inner, text);
            }
        }
    }
}
