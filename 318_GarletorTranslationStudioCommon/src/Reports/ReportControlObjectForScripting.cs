using System;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.Editor;

namespace Garletor.TranslationStudio.Common.Reports
{
    /// <summary>
    /// Class that can be exposed to a browser control for scripting (calling into .NET code from JavaScript code)
    /// </summary>
    /// <seealso cref="System.Runtime.InteropServices.AutomationProxyAttribute"/>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class ReportControlObjectForScripting
    {
        private readonly IReport _report;
        private readonly IProcessStarter _processStarter = new ProcessStarter();

        public ReportControlObjectForScripting(IReport report)
        {
            _report = report;
        }

        /// <summary>
        /// Opens a file in Studio, runs verification on it and shows the results
        /// </summary>
        /// <param name="guidString">
        /// The string represenation of the GUID of the file (to be passed into the constructor of <see cref="Guid"/>)
        /// </param>
        public void OpenFileAndRunVerification(string guidString)
        {
            var file = OpenFile(guidString);
            if (file is null)
            {
                return;
            }

            file.Verify();
        }

        /// <summary>
        /// Opens a file in Studio, goes to the specified segment and shows the results
        /// </summary>
        /// <param name="guidString">
        /// The string represenation of the GUID of the file (to be passed into the constructor of <see cref="Guid"/>)
        /// </param>
        /// <param name="paragraphId">Paragraph id of the segment to go to</param>
        /// <param name="segmentId">Segment id of the segment to go to</param>
        public void OpenFileAndGoToSegment(string guidString, string paragraphId, string segmentId)
        {
            var file = OpenFile(guidString);
            if (file is null)
            {
                return;
            }

            // running verification on the file ensures that the view with which we open it is initialized
            // e.g. if we send the report right after the analysis/pretranslation and we don't run verification,
            // we will actually open a non-initialized view, because analysis/pretranslation doesn't calculate
            // information needed in the translation view
            // also, we don't care about the results - we're running the verification here only to initialize
            // the view
            file.Verify();

            // Navigation only happens when the active view is side-by-side. Any other view does
            // nothing and shows no message.
            if (file.ActiveView.DocumentView is ISideBySideDocumentEditingView sdView)
            {
                // The last two arguments are passed as true and false. A false result means the
                // segment could not be located, and the user is told so.
                if (sdView.GoToSegmentNumber(paragraphId, segmentId, true, false) == false)
                {
                    IMessageService messenger = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IMessageService>();
                    messenger.ShowInformation(StringResources.ReportControl_CannotLocateSpecifiedSegment);
                }
            }
        }

        /// <summary>
        /// Opens a file in Studio
        /// </summary>
        /// <param name="guidString">
        /// The string represenation of the GUID of the file (to be passed into the constructor of <see cref="Guid"/>)
        /// </param>
        public IAbstractTranslatableDocument OpenFile(string guidString)
        {
            // A malformed GUID string throws FormatException from the Guid constructor, and the
            // exception reaches the script caller.
            var guid = new Guid(guidString);
            IProjectFile projectFile = null;
            // The first task file whose project file GUID matches wins. If nothing matches,
            // projectFile stays null and the method returns null.
            foreach (var taskFile in _report.Task.Files)
            {
                if (taskFile.ProjectFile.Guid == guid)
                {
                    projectFile = taskFile.ProjectFile;
                    break;
                }
            }
            if (projectFile != null)
            {
                // Only translatable files open in the editor. Any other file is handed to the
                // external process starter and null is returned, so callers skip verification and
                // navigation.
                if (projectFile is ITranslatableFile translatableFile)
                {
                    var editorService = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IEditorService>();
                    return editorService.OpenTranslatableFile(translatableFile);
                }
                _processStarter.OpenFile(projectFile.LocalFilePath);
            }

            return null;
        }
    }
}
