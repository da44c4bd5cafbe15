/*
 * Opens an existing retrofit package file. ExecuteJob imports it, builds a bilingual document from
 * its paragraph unit, connects its reverse mapper and wraps everything in a new session.
 * AfterJobExecute then sets the document on that session, adds it to the editor service and
 * activates it.
 */
using System.IO;

using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class OpenRetrofitJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentEditorService _service;

        private DesktopEditor.EditorApi.IBilingualDocument Document { get; set; }
        private IAlignmentSession Session { get; set; }

        /// <summary>
        /// The job is named after the file name alone, so "in/docs/a.pkg" gives "a.pkg", while the
        /// full path is kept for error reporting.
        /// </summary>
        public OpenRetrofitJobRequest(string filePath, IAlignmentEditorService service)
            : base(Path.GetFileName(filePath), true)
        {
            Validation.NotNull(service, "service");
            Validation.NotNullOrEmpty(filePath, "filePath");

            _filePath = filePath;
            _service = service;
            // set required properties for error handling
            _errorTextTemplate = StringResources.AlignmentJobFailedToOpenFile;
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            GarletorRetrofitPackage package = _service.AlignmentService.ImportGarletorRetrofitPackage(_filePath, null, true, ProgressHandler, MessageReporter);

            // create  a new bilingual document and fill it with the retrofit information
            Document = AlignmentHelper.CreateBilingualDocument(
                _filePath,
                package.AlignmentSettingsInfo.LeftDocumentLanguage,
                package.AlignmentSettingsInfo.RightDocumentLanguage,
                package.ParagraphUnit);

            package.ReverseMapper.SetConnections();

            // The session is built only after the reverse mapper's connections are set.
            // AfterJobExecute reuses it, so Session is null if ExecuteJob has not run.
            Session = new AlignmentSession(package, _filePath)
            {
                Document = Document,
                AlignmentList = package.Alignments,
            };
        }
        public override void AfterJobExecute(IJob job)
        {
            // No initialization bracket is used here, and the session is added before it is
            // activated.
            _service.SetDocumentOnSession(Document, Session);
            _service.AddSession(Session);
            _service.ActivateAlignmentSession(Session);
        }
    }
}
