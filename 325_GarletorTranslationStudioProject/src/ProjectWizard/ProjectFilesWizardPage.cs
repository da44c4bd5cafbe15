/*
 * Hosts a file-selection control bound to the shared wizard data, and pushes the current project
 * plus any pending files and folders into it on the first forward visit or when the project
 * changes. Moving on is blocked until the project has translatable files in its source language.
 * After that check, previous bilingual files are associated when the license allows it. Finishing
 * depends on a start task template, and cancelling asks for confirmation.
 */
using System;
using System.Windows.Forms;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.ProjectManagement.Properties;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectWizard
{
    internal class ProjectFilesWizardPage : AbstractInternalWizardPage<IProjectWizardData>
    {
        private ProjectFilesWizardPageControl _control;

        public ProjectFilesWizardPage()
        {
        }

        protected override void OnInit(IWizardPageSite<IProjectWizardData> site)
        {
            base.OnInit(site);
            _control = new ProjectFilesWizardPageControl();
            _control.Data = Site.Data;

            // Each later project replacement re-runs UpdateControl, which also re-adds any pending
            // files and folders.
            site.Data.ProjectChanged += Data_ProjectChanged;
        }

        public override bool CanFinish
        {
            get { return (Site.Data.Project.StartTaskTemplate != null); }
            // Assignments are ignored, so CanFinish is always computed from the project.
            set { }
        }

        private void Data_ProjectChanged(object sender, EventArgs e)
        {
            UpdateControl();
        }

        private void UpdateControl()
        {
            _control.Project = Site.Data.Project;
            // Files and folders are forwarded only when their lists are non-empty.
            if (Site.Data.AddFiles.Count > 0)
            {
                _control.AddFiles(Site.Data.AddFiles);
            }
            if (Site.Data.AddFolders.Count > 0)
            {
                _control.AddFolders(Site.Data.AddFolders);
            }
        }

        public override Control GetControl()
        {
            return _control;
        }

        public override bool OnNext()
        {
            ITranslatableFile[] files = Site.Data.Project.GetTranslatableFiles(Site.Data.Project.SourceLanguage);
            if (files.Length == 0)
            {
                GlobalServices.MessageService.ShowError(Site.Wizard.NativeWindow, StringResources.PaneFiles_NextErr_NoFiles);
                // Returning false keeps the wizard on this page after the error is shown.
                return false;
            }

            //add the sdlxliff to the project
            if (LicenseUtils.AllowPerfectMatch)
            {
                Site.Data.Project.AssociatePreviousBilingualFiles();
            }
            return true;
        }

        public override void OnShow(bool first, bool back)
        {
            // Returning via Back leaves the control as it was; later forward visits only reload
            // file data.
            if (!back)
            {
                if (first)
                {
                    UpdateControl();
                }
                else
                {
                    _control.ReloadFileData();
                }
            }
        }

        public override void Dispose()
        {
            if (_control != null)
            {
                _control.Dispose();
            }
        }

        public override bool OnCancel()
        {
            DialogResult dialogResult = GlobalServices.MessageService.AskYesNoQuestion(Site.Wizard.NativeWindow,
                StringResources.ProjectWizard_ConfirmCancel);

            // Any answer other than Yes keeps the wizard open.
            return (dialogResult == DialogResult.Yes);
        }
    }
}
