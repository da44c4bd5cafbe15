/*
 * Keeps feedback revision starts and ends out of the native output while their content still goes
 * through. The stack holds one entry per opened revision, so each end is dropped exactly when its
 * start was, even when revisions nest.
 */
using System.Collections.Generic;
using Garletor.FileTypeSupport.Framework.BilingualApi;
using Garletor.FileTypeSupport.Framework.NativeApi;

namespace Garletor.FileTypeSupport.Filters.Processors
{
    /// <summary>
    /// Leaves reviewers' feedback out of the native file written: the feedback markers go, the text they mark stays.
    /// </summary>
    public class FeedbackRemovalProcessor : AbstractNativeGenerationContentProcessor
    {
        private readonly Stack<bool> _revisionsRemoved = new Stack<bool>();

        public override void RevisionStart(IRevisionProperties revisionInfo)
        {
            var isFeedback = IsFeedback(revisionInfo.RevisionType);
            _revisionsRemoved.Push(isFeedback);
            if (!isFeedback)
            {
                base.RevisionStart(revisionInfo);
            }
        }

        public override void RevisionEnd()
        {
            // An end with no recorded start is passed on, and Pop never runs on an empty stack.
            if (_revisionsRemoved.Count == 0 || !_revisionsRemoved.Pop())
            {
                base.RevisionEnd();
            }
        }

        private static bool IsFeedback(RevisionType type)
        {
            return type == RevisionType.FeedbackComment || type == RevisionType.FeedbackAdded || type == RevisionType.FeedbackDeleted;
        }
    }
}
