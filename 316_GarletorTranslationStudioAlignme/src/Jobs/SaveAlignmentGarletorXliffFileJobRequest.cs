/*
 * A background job that writes the session's current align package out as an aligned XLIFF file at
 * a chosen path. The job's display name is that file's name, and the session is not changed after
 * the write.
 */
using System.IO;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class SaveAlignmentGarletorXliffFileJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentSession _session;
        private readonly IAlignmentEditorService _service;

        public SaveAlignmentGarletorXliffFileJobRequest(IAlignmentSession session, string filePath,
            IAlignmentEditorService service)
            : base(Path.GetFileName(filePath), true)
        {
            _session = session;
            _filePath = filePath;
            _service = service;
            _errorTextTemplate = StringResources.AlignmentJobFailedToSaveFile;
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            // The package is passed as it stands; the alignment list is not copied into it first,
            // unlike the save job for align files.
            _service.AlignmentService.GenerateAlignedGarletorXliff(_session.GarletorAlignPackage, _filePath,
                ProgressHandler, MessageReporter);
        }

        public override void AfterJobExecute(IJob job)
        {
        }
    }
}
