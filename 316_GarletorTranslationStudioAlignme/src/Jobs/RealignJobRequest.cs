/*
 * A background job that re-runs alignment on the session's current align package and stores the
 * result back on the session. The constructor copies the editor's confirmed alignments, so that
 * snapshot reflects the model when the job is created, not when it runs.
 */
using System.Collections.Generic;
using Garletor.Core.Processing.Alignment.Api;
using Garletor.Core.Processing.Alignment.Core;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class RealignJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentEditorService _service;
        private readonly IAlignmentSession _session;

        /// <summary>
        /// The setter stores clones, not the caller's objects, so later edits in the alignment
        /// model do not change the list held here.
        /// </summary>
        private List<AlignmentData> ConfirmedAlignments
        {
            get { return _confirmedAlignments; }
            set
            {
                // Clearing first makes each assignment replace the list rather than append to it.
                _confirmedAlignments.Clear();
                foreach (var align in value)
                {
                    _confirmedAlignments.Add((AlignmentData) align.Clone());
                }
            }
        }

        private readonly List<AlignmentData> _confirmedAlignments = new List<AlignmentData>();

        public RealignJobRequest(IAlignmentSession session, IAlignmentEditorService service)
            : base(StringResources.RealignDocumentsJob_Name, true)
        {
            Validation.NotNull(service, "service");
            Validation.NotNull(session, "session");
            _service = service;
            _session = session;
            _filePath = _session.GarletorAlignFilePath;
            _errorTextTemplate = StringResources.AlignmentJobFailedToRealignFile;
            // This is taken at construction, so it holds the confirmed alignments from when the
            // job is queued.
            ConfirmedAlignments = _session.ViewPart.AlignmentModel.GetConfirmedAlignments();
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            // If the realignment is cancelled, the exception is caught and ignored, and both
            // session assignments below are skipped, so the session keeps its previous package and
            // alignment list.
            try
            {
                var package =
                    _service.AlignmentService.RealignGarletorAlignPackage(_session.GarletorAlignPackage,
                        ProgressHandler, MessageReporter);

                // Both the package and the session's alignment list are replaced, so the list
                // matches the package's Alignments.
                _session.GarletorAlignPackage = package;
                _session.AlignmentList = package.Alignments;
            }
            catch (UserCancelledException)
            {
            }
        }

        public override void AfterJobExecute(IJob job)
        {
        }
    }
}
