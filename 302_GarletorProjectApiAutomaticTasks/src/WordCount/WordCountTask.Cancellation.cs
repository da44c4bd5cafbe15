/*
 * Cancelling the word count task first flags every registered WordCountProcessor, so each one
 * throws at its next paragraph unit. It then passes the rollback choice on to the base task's
 * cancellation.
 */
using System.Collections.Generic;

namespace Garletor.ProjectApi.AutomaticTasks.WordCount
{
    public partial class WordCountTask
    {
        public override void Cancel(bool doRollback)
        {
            foreach (List<WordCountProcessor> wordCountProcessors in _wordCountProcessors.Values)
            {
                foreach (WordCountProcessor wordCountProcessor in wordCountProcessors)
                {
                    wordCountProcessor.Cancel();
                }
            }
            
            base.Cancel(doRollback);
        }
    }
}
