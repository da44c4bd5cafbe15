/*
 * Aligns a left and a right document automatically into an alignment file at the session's path,
 * reads that file back as a package, and builds a bilingual editor document from it. ExecuteJob
 * does this work and stores the results on the session and in the Document property.
 * AfterJobExecute then hands that document and session to the editor service. It relies on
 * ExecuteJob having run first, because Document stays null until then.
 */
using Garletor.Core.Processing.Alignment;
using Garletor.Core.Processing.Alignment.Common;
using Garletor.Core.Processing.Alignment.GarletorAlignPackage;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.FileTypeSupport.Framework.IntegrationApi;
using Garletor.LanguagePlatform.TranslationMemoryApi;

namespace Garletor.TranslationStudio.AlignmentEditor.Jobs
{
    internal class AlignDocumentsJobRequest : AlignmentJobRequest
    {
        private readonly IAlignmentEditorService _service;
        private readonly IAlignmentSession _session;
        private readonly string _leftAlignmentFileName;
        private readonly string _rightAlignmentFileName;

        /// <summary>
        /// Set by ExecuteJob and read by AfterJobExecute; besides the session, it is the only link
        /// between the two phases.
        /// </summary>
        private DesktopEditor.EditorApi.IBilingualDocument Document { get; set; }

        public AlignDocumentsJobRequest(string leftAlignmentFileName, string rightAlignmentFileName, IAlignmentSession session, IAlignmentEditorService service)
            : base(StringResources.AlignDocumentsJob_Name, true)
        {
            // Every argument is checked before any field is assigned, so a rejected call leaves no
            // partly built job.
            Validation.NotNull(service, "service");
            Validation.NotNull(session, "session");
            Validation.NotNullOrEmpty(leftAlignmentFileName, "leftAlignmentFileName");
            Validation.NotNullOrEmpty(rightAlignmentFileName, "rightAlignmentFileName");

            _service = service;
            _session = session;
            _leftAlignmentFileName = leftAlignmentFileName;
            _rightAlignmentFileName = rightAlignmentFileName;
            // set required properties for error handling
            _filePath = _session.GarletorAlignFilePath;
            _errorTextTemplate = StringResources.AlignmentJobFailedToOpenFile;
        }

        public override void ExecuteJob(IJobExecutionContext context)
        {
            // Uses automatic mode with the session's source and target languages. The cast throws
            // InvalidCastException, before anything is aligned, when the session's translation
            // memory does not implement ISupportPlaceables.
            var auto = new AlignmentSettings(_session.SourceLanguage, _session.TargetLanguage)
            {
                AlignmentMode = Core.Processing.Alignment.Common.AlignmentMode.AutomaticAlignment,
                ResourceDataAccessor = ((ISupportPlaceables)_session.TranslationMemory).LanguageResourceBundles.ResourceDataAccessor,
            };


					 // Aligning the documents. This creates an SDLALIGN file
          _service.AlignmentService.Align(
              _leftAlignmentFileName,
              _rightAlignmentFileName,
              _session.GarletorAlignFilePath,
              Core.Processing.Alignment.Api.AlignmentFileFormat.GarletorAlign3,
              auto,
              null,
              ProgressHandler, MessageReporter);

            // Import the created SDLALIGN file to a ContentPackage
            var contentPackage = _service.AlignmentService.ImportGarletorAlignPackage(_session.GarletorAlignFilePath, null, true,
              ProgressHandler, MessageReporter);

            // create  a new bilingual document and fill it with the alignment information       
            Document = AlignmentHelper.CreateBilingualDocument(
                _session.GarletorAlignFilePath,
                contentPackage.AlignmentSettingsInfo.LeftDocumentLanguage,
                contentPackage.AlignmentSettingsInfo.RightDocumentLanguage,
                contentPackage.ParagraphUnit);

            Document.IsDirty = true;
            _session.GarletorAlignPackage = contentPackage;

            // The session receives the package, its alignment list and the new document, so all
            // three come from the same aligned file.
            _session.AlignmentList = contentPackage.Alignments;
            _session.Document = Document;
        }

        public override void AfterJobExecute(IJob job)
        {
            // The set, activate and add calls all run between BeginInitialization and
            // EndInitialization, and here the session is activated before it is added.
            _service.BeginInitialization();
            _service.SetDocumentOnSession(Document, _session);
            _service.ActivateAlignmentSession(_session);
            _service.AddSession(_session);
            _service.EndInitialization();
        }
    }
}
