/*
 * Runs a find as a background job whose caption embeds the search criterion, stepping the find
 * source until a match, a cancellation request or completion.
 */
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Common.FindAndReplace
{
	public class FindJob : AbstractJobRequest
    {
        private readonly AbstractFindIn _findIn;
        private bool _cancelled;

        public FindJob(AbstractFindIn findIn)
            : base(string.Format(StringResources.FindBackgroundJob_Caption, findIn.FindArgs.Criterion))
        {
            _findIn = findIn;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // A true result from FindNext ends the loop at once; cancellation and Finished are
            // checked only after a miss.
            while (!_findIn.FindNext())
            {
                if (context.CancelRequested || _findIn.Finished)
                {
                    break;
                }
            }
            _cancelled = context.CancelRequested;
        }
    }
}
