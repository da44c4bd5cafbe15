using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// A target segment was spell checked on the fly.
    /// </summary>
    public class SegmentSpellingCheckedEventArgs : EventArgs
    {
        public SegmentSpellingCheckedEventArgs(ISegmentContainerNode segment, IReadOnlyList<SpellingError> spellingErrors)
        {
            Segment = segment;
            SpellingErrors = spellingErrors;
        }

        /// <summary>
        /// The segment checked.
        /// </summary>
        public ISegmentContainerNode Segment { get; }

        /// <summary>
        /// The misspelt words found; empty when the segment is spelt right.
        /// </summary>
        public IReadOnlyList<SpellingError> SpellingErrors { get; }
    }
}
