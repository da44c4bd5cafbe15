/*
 * Supplies the retrofit step of the batch-processing wizard by showing a RetrofitControl bound to
 * the project's retrofit settings group. The control is created in OnInit and gets its settings,
 * project and files on the first OnShow. Settings edits begin on that first show and are committed
 * by EndEdit only when OnNext accepts the page. The page is offered only if the wizard's task
 * template contains the retrofit task.
 */
using System;
using System.Linq;
using Garletor.Desktop.Platform.Services;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.Api.ProjectManagement;

namespace Garletor.TranslationStudio.Common.BatchProcessing
{
    class RetrofitWizardPage : AbstractInternalWizardPage<IBatchProcessingWizardData>
    {
        RetrofitControl _control;

        protected override void OnInit(IWizardPageSite<IBatchProcessingWizardData> site)
        {
            base.OnInit(site);
            _control = new RetrofitControl();
        }

        public override IWizardControl GetControl()
        {
            return _control;
        }

        public override void Dispose()
        {
            // The control exists only after OnInit, so disposing before initialisation does
            // nothing.
            _control?.Dispose();
        }

        public override void OnShow(bool first, bool back)
        {
            // Binding and BeginEdit happen once, so edits made on this page survive moving back
            // and forth.
            if (first)
            {
                _control.Settings = ((IObjectWithSettings)Site.Data.Project).Settings.GetSettingsGroup<RetrofitSettings>();
                _control.Settings.BeginEdit();
                _control.Project = Site.Data.Project;
                _control.ProjectTranslatableFiles = Site.Data.TranslatableFiles;
            }

            // Returning from a later page keeps the control's state, and only forward arrivals
            // reload from the current file selection.
            if (!back)
            {
                _control.LoadData(Site.Data.SelectedTranslatableFiles);
            }
        }

        public override bool OnNext()
        {
            // Blocks only when no mapping items exist while at least one file, or the whole project
            // (no selection), is offered; with zero selected files the page lets the user go on.
            if ((Site.Data.SelectedTranslatableFiles == null || _control.Settings.RetrofitFileMappingItems.Value.Count < Site.Data.SelectedTranslatableFiles.Length) && _control.Settings.RetrofitFileMappingItems.Value.Count == 0)
            {
                GlobalServices.MessageService.ShowError(_control, StringResources.RetrofitWizardPage_Project_NoReviewFilesSelected);
                return false;
            }
            // This is reached only after the check passes, so a rejected page leaves the edit
            // open.
            _control.Settings.EndEdit();
            return true;
        }

        public override bool Available
        {
            get
            {
                var templates = GetTaskTemplates();
                if (templates == null)
                {
                    return false;
                }

                // Templates are matched by Id, and a null list, from a missing site or template,
                // makes the page unavailable.
                return Array.Find(templates, template => template.Id == "Garletor.ProjectApi.AutomaticTasks.Retrofit") != null;
            }
            set { throw new NotSupportedException(); }
        }

        private ITaskTemplate[] GetTaskTemplates()
        {
            if (Site == null || Site.Data.TaskTemplate == null)
            {
                return null;
            }

            var rootTask = Site.Data.TaskTemplate as IComplexTaskTemplate;
            if (rootTask == null)
            {
                // A plain template is wrapped in an array, so Available searches simple and
                // composite templates the same way.
                return new[] { Site.Data.TaskTemplate };
            }

            return rootTask.SubTaskTemplates;
        }
    }
}
