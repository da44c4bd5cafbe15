using System;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.Api.Editor
{
    /// <summary>
    /// A request for a save job.
    /// </summary>
    public class SaveJobRequest : AbstractJobRequest
    {
        /// <summary>
        /// The document that will be saved, and possibly closed, when the job runner finishes the
        /// job.
        /// </summary>
        private readonly AbstractInternalDocument _document;
        private readonly bool _closeAfterSave;

        /// <summary>
        /// Initializes a new instance of the <see cref="SaveJobRequest"/> class.
        /// </summary>
        /// <param name="document">The document/file to save.</param>
        /// <param name="closeAfterSave">If this option is true the document will be closed after save is done.</param>
        public SaveJobRequest(AbstractInternalDocument document, bool closeAfterSave) :
            base(String.Format(StringResources.AbstractInternalDocument_SavingDocumentX, document.Descriptor.Name), true)
        {
            _document = document;
            _closeAfterSave = closeAfterSave;
        }

        /// <summary>
        /// Executable method; invoked when the job is picked up by the jobs runner.
        /// </summary>
        /// <param name="context">The context of the job execution.</param>
        public override void Execute(IJobExecutionContext context)
        {
            // Runs on the job runner; status handling and any closing happen later, in
            // AfterExecute.
            _document.Save(context);
        }

        /// <summary>
        /// Executed after the execution has finished and is supposed to be used
        /// for disposal of resources.
        /// </summary>
        /// <param name="job">The job that was executed.</param>
        public override void AfterExecute(IJob job)
        {
            // Only Failed and Completed trigger a follow-up. Any other status leaves the document
            // untouched, and a failed save never closes it.
            switch (job.Status)
            {
                case JobStatus.Failed:
                    _document.OnSaveFailed(job.Exception);
                    break;
                case JobStatus.Completed:
                    _document.OnSaved();
                    // Closing waits until OnSaved has run, so the document is closed only after a
                    // save that has succeeded and been recorded.
                    if (_closeAfterSave)
                    {
                        _document.CloseImpl();
                    }
                    break;
            }
        }
    }
}
