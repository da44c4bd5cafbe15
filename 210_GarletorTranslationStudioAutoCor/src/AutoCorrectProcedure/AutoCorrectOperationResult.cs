/*
 * Immutable result of one correction: the replacement text, the offsets it applies to, and whether
 * and how far to hold the caret.
 */
namespace Garletor.TranslationStudio.AutoCorrect.AutoCorrectProcedure
{
    public class AutoCorrectOperationResult
    {
        public string Text { get; private set; }
        public bool KeepCursorPosition { get; private set; }

        public int KeepCursorDistance { get; private set; }

        public int StartOffset { get; private set; }
        public int EndOffset { get; private set; }

        /// <summary>
        /// Text-only result: both offsets are zero and KeepCursorPosition stays false.
        /// </summary>
        public AutoCorrectOperationResult(string text)
        {
            Text = text;
            StartOffset = EndOffset = 0;
        }

        public AutoCorrectOperationResult(string text, int startOffset, int endOffset)
        {
            Text = text;
            StartOffset = startOffset;
            EndOffset = endOffset;
            KeepCursorPosition = false;
        }

        /// <summary>
        /// Offsets are set by the chained constructor first, then the cursor options overwrite the
        /// default false.
        /// </summary>
        public AutoCorrectOperationResult(string text, int startOffset, int endOffset, bool keepCursorPosition,
            int keepCursorDistance)
            : this(text, startOffset, endOffset)
        {
            KeepCursorPosition = keepCursorPosition;
            KeepCursorDistance = keepCursorDistance;
        }
    }
}
