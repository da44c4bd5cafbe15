/*
 * A background job that writes the session's retrofit package to a file after copying the current
 * alignment list into it. Nothing is written when the document is not dirty.
 */
using System.IO;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class SaveRetrofitJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentSession _session;
        private readonly IAlignmentEditorService _service;

        public SaveRetrofitJobRequest(IAlignmentSession session, string filePath, IAlignmentEditorService service)
            : base(Path.GetFileName(filePath), true)
        {
            _session = session;
            _filePath = filePath;
            _service = service;
            _errorTextTemplate = StringResources.AlignmentJobFailedToSaveFile;
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            // This returns before the package is touched, so a clean document leaves the package
            // unchanged.
            if (!_session.Document.IsDirty)
                return;

            var garletorRetrofitPackage = _session.GarletorRetrofitPackage;
            // The session's package is modified in place, not copied, before it is written.
            garletorRetrofitPackage.Alignments = _session.AlignmentList;
            _service.AlignmentService.UpdateGarletorRetrofitPackage(garletorRetrofitPackage, _filePath, ContentSource.GarletorRetrofit,
                ProgressHandler, MessageReporter);
        }

        public override void AfterJobExecute(IJob job)
        {
            // This runs even when ExecuteJob skipped the write, and then it only resets a flag
            // that was already clear.
            _session.ViewPart.SetEditorDocumentIsDirty(false);
        }
    }
}
