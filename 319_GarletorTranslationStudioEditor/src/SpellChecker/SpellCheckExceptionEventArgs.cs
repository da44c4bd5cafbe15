using System;

namespace Garletor.TranslationStudio.Editor.SpellChecker
{
    /// <summary>
    /// Exception event args
    /// </summary>
    internal class SpellCheckExceptionEventArgs : EventArgs
    {
        #region Constructors
        /// <summary>
        /// Carries an exception thrown while checking a segment; the segment has already been put
        /// back on the queue.
        /// </summary>
        public SpellCheckExceptionEventArgs(Exception exception)
        {
            Exception = exception;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Exception that has occurred
        /// </summary>
        public Exception Exception { get; private set; }
        #endregion
    }
}
