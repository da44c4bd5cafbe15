/*
 * Carries an operation's progress as a whole percentage and lets handlers ask for cancellation.
 */
using System.ComponentModel;

namespace Garletor.TranslationStudio.Plugins.AnyTM
{
    public class ProgressEventArgs : CancelEventArgs
    {
        public ProgressEventArgs(int current, int total)
        {
            // Integer division: 3 of 8 gives 300 / 8 = 37.
            PercentComplete = 100 * current / total;
        }

        public int PercentComplete { get; set; }
    }
}
