using System.Collections.Generic;
using Garletor.Desktop.Platform.Services;
using Garletor.DesktopEditor.EditorApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Editor.TranslationEditor
{
    /// <summary>
    /// A job that goes through the document's target segments and processes those it should, as one edit of the
    /// operation's name: the segments are chosen on the job's thread, and processed when the job has completed, on the
    /// thread that scheduled it (the document's).
    /// </summary>
    internal abstract class AbstractTargetSegmentBatchJobRequest : AbstractJobRequest
    {
        private readonly string _operationName;
        private readonly List<ISegmentContainerNode> _segmentsToProcess = new List<ISegmentContainerNode>();

        protected AbstractTargetSegmentBatchJobRequest(string name, string operationName, ITranslatableDocument document)
            : base(name, false)
        {
            _operationName = operationName;
            Document = document;
        }

        protected ITranslatableDocument Document { get; }

        protected abstract bool ShouldProcessSegment(ISegmentContainerNode targetSegmentContainerNode);

        protected abstract void ProcessSegment(ISegmentContainerNode targetSegmentContainerNode);

        public override void Execute(IJobExecutionContext context)
        {
            var iterator = Document.GetDefaultSegmentIterator();
            while (iterator.Next())
            {
                if (context.CancelRequested)
                {
                    context.Cancel();
                    return;
                }
                if (ShouldProcessSegment(iterator.CurrentSegment))
                {
                    _segmentsToProcess.Add(iterator.CurrentSegment);
                }
            }
        }

        public override void AfterExecute(IJob job)
        {
            if (job.Status != JobStatus.Completed || _segmentsToProcess.Count == 0)
            {
                return;
            }
            Document.BeginCompositeCommand(_operationName);
            try
            {
                foreach (var segment in _segmentsToProcess)
                {
                    ProcessSegment(segment);
                }
            }
            finally
            {
                Document.EndCompositeCommand();
            }
        }
    }
}
