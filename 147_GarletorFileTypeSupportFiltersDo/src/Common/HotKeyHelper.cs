using System.Text;

namespace Garletor.FileTypeSupport.Filters.DotNetLibraries.Common
{
    /// <summary>
    /// The hot key marker of a control text: a single marker character ('&amp;' in Windows Forms, '_' in WPF) before
    /// the hot key; a doubled marker stands for the character itself.
    /// </summary>
    internal static class HotKeyHelper
    {
        /// <summary>
        /// Doubles every marker character, so the text shows it instead of taking it as a hot key marker.
        /// </summary>
        public static string Escape(string text, char hotKeyCharacter)
        {
            if (string.IsNullOrEmpty(text))
            {
                return text;
            }

            var escaped = new StringBuilder(text.Length);
            foreach (var character in text)
            {
                escaped.Append(character);
                if (character == hotKeyCharacter)
                {
                    escaped.Append(character);
                }
            }

            return escaped.ToString();
        }

        /// <summary>
        /// The position of the first single '&amp;' of a Windows Forms text, or -1 when it has none.
        /// </summary>
        public static int GetHotKeyPlaceholderPosition(string text)
        {
            return GetHotKeyPosition(text, '&');
        }

        /// <summary>
        /// The position of the first marker character that is not doubled, or -1 when there is none.
        /// </summary>
        public static int GetHotKeyPosition(string text, char hotKeyCharacter)
        {
            if (string.IsNullOrEmpty(text))
            {
                return -1;
            }

            for (var index = 0; index < text.Length; index++)
            {
                if (text[index] != hotKeyCharacter)
                {
                    continue;
                }

                if (index + 1 < text.Length && text[index + 1] == hotKeyCharacter)
                {
                    // A doubled marker is the character itself: both are skipped.
                    index++;
                    continue;
                }

                return index;
            }

            return -1;
        }
    }
}
