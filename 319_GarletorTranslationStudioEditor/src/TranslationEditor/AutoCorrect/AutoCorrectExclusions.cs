using System.Linq;
using Garletor.TranslationStudio.AutoCorrect.Api;

namespace Garletor.TranslationStudio.Editor.TranslationEditor.AutoCorrect;

/// <summary>
/// The corrections the user undid, a list a segment: a correction undone is not made again in that segment.
/// </summary>
internal class AutoCorrectExclusions : AutoCorrectExclusionsBase<AutoCorrectExclusionEntry>
{
    /// <summary>
    /// A result is an exception where an entry of the segment (its text when the user undid a correction) holds the
    /// result's text at the result's start: the user undid that correction there.
    /// </summary>
    public override bool IsException(string segmentId, string originalText, AutoCorrectResult autoCorrectResult)
    {
        var start = autoCorrectResult.StartOffset;
        var text = autoCorrectResult.Text ?? string.Empty;
        return exceptions.TryGetValue(segmentId, out var entries) && start >= 0 && entries.Any(entry =>
            start + text.Length <= entry.Text.Length && string.CompareOrdinal(entry.Text, start, text, 0, text.Length) == 0);
    }

    protected override AutoCorrectExclusionEntry GetEntry(string segmentId, AutoCorrectExclusionEntry exclusion)
    {
        return exceptions.TryGetValue(segmentId, out var entries)
            ? entries.FirstOrDefault(entry => entry.Text == exclusion.Text && entry.FromTextOffset == exclusion.FromTextOffset
                && entry.UptoTextOffset == exclusion.UptoTextOffset)
            : null;
    }
}
