/*
 * Turns a wizard file-usage label into a file role, then runs a job that moves one project file to
 * that role and reports the outcome through wizard messages. The file and message sink are fixed
 * at construction and shared by both methods. GetNewFileRole produces the role that callers pass
 * to ChangeFileType.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.StudioPlatform;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.WinForms;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.Files;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard.OneStep.Services
{
    internal class ChangeFileTypeService
    {
        private readonly IProjectFile _file;
        private readonly IShowMessageInWizard _showMessageInWizard;
        public ChangeFileTypeService(IProjectFile file, IShowMessageInWizard showMessageInWizard)
        {
            _file = file;
            _showMessageInWizard = showMessageInWizard;
        }

        /// <summary>
        /// Compares by exact, case-sensitive equality with the localized labels, so any other text
        /// yields FileRole.Unknown.
        /// </summary>
        public FileRole GetNewFileRole(string value)
        {
            if (value.Equals(StringResources.OneStep_FileUsage_Translatable))
                return FileRole.Translatable;
            if (value.Equals(StringResources.OneStep_FileUsage_Localizable))
                return FileRole.Localizable;
            if (value.Equals(StringResources.OneStep_FileUsage_Reference))
                return FileRole.Reference;
            return FileRole.Unknown;
        }
        /// <summary>
        /// Returns false when the job is canceled or fails, the file is null, or translatable
        /// files lack a file type.
        /// </summary>
        public bool ChangeFileType(FileRole newRole)
        {
            using (var progress = new JobProgressDialog())
            {
                var files = new List<IProjectFile>();
                files.Add(_file);

                if (_file == null)
                    return false;

                var jobReq = new ChangeFileTypeJobRequest(files.ToArray(), newRole);
                jobReq.IsBackground = false;

                // The dialog hides itself only after a successful job, so a failed or cancelled
                // run stays on screen.
                progress.AutoHide = JobProgressDialog.AutoHideMode.HideOnSuccess;
                // The status checks below read the job's state straight after this scheduling
                // call.
                progress.Job = StudioPlatform.Studio.ActiveWindow.ServiceContext.GetService<IJobService>().ScheduleJob(jobReq);

                if (progress.Job.Status == JobStatus.Canceled)
                    return false;

                if (progress.Job.Status == JobStatus.Complete)
                {
                    // Only a change to Translatable is checked for files left without a file type.
                    // The warning's first number is that count and the second is the list size,
                    // which is 1 here, for example "1 of 1".
                    if (newRole == FileRole.Translatable && jobReq.TranslatableFilesWithNoFileType.Count > 0)
                    {
                        _showMessageInWizard.ShowWarning(string.Format(Common.StringResources.ChangeFileTypeDialog_NoFileTypeMessage,
                            jobReq.TranslatableFilesWithNoFileType.Count, files.Count));
                        return false;
                    }

                    _showMessageInWizard.ShowInformation(Common.StringResources.ChangeFileTypeDialog_FileTypeChanged);
                    return true;
                }

                // A status other than Complete, Canceled or Failed counts as success, but no
                // message is shown for it.
                return progress.Job.Status != JobStatus.Failed;
            }
        }
    }
}
