using System.Text.RegularExpressions;

namespace Garletor.FileTypeSupport.Filters.Processors.Emoji
{
    /// <summary>
    /// Recognizes emoji in text: one match is one emoji as it is shown, with its skin tone and presentation modifiers,
    /// joined sequences (family, profession) and flags.
    /// </summary>
    public static class EmojiConstants
    {
        private const string Base =
            @"(?:\uD83C[\uDF00-\uDFFF]|\uD83D[\uDC00-\uDFFF]|\uD83E[\uDD00-\uDEFF]|[\u2600-\u27BF]\uFE0F?|[0-9#*]\uFE0F?\u20E3)";

        private const string Modifiers = @"(?:\uFE0F|\uD83C[\uDFFB-\uDFFF])*";

        private const string Flag = @"\uD83C[\uDDE6-\uDDFF]\uD83C[\uDDE6-\uDDFF]";

        public static readonly Regex EmojiRecognitionRegex = new Regex(
            "(?:" + Flag + "|" + Base + Modifiers + @"(?:\u200D" + Base + Modifiers + ")*)",
            RegexOptions.Compiled | RegexOptions.CultureInvariant);
    }
}
