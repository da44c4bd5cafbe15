using System;
using System.Collections.Generic;
using Garletor.DesktopEditor.EditorApi;
using Garletor.SpellChecking.Api;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Event args for the event fired when spell checking is complete.
    /// </summary>
    internal class SpellCheckItemCompleteEventArgs : EventArgs
    {
        #region Constructors
        /// <summary>
        /// Raised on the spell checker thread; the error list may be null if the check failed.
        /// </summary>
        public SpellCheckItemCompleteEventArgs(ISegmentContainerNode segment, List<SpellingError> spellingErrors)
        {
            Segment = segment;
            SpellingErrors = spellingErrors;
        }
        #endregion

        #region Properties
        /// <summary>
        /// The segment that has been spell checked.
        /// </summary>
        public ISegmentContainerNode Segment { get; private set; }

        /// <summary>
        /// The spelling errors found in the spell checking process.
        /// </summary>
        public IReadOnlyCollection<SpellingError> SpellingErrors { get; private set; }
        #endregion
    }
}
