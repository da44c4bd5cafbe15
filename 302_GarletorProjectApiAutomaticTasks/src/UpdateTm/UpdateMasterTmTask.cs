/*
 * Specialises the TM update task for the main TM. Its cascade filter flags three kinds of entry:
 * those not marked for update, project-type entries, and those whose main provider URI scheme
 * contains a fixed marker. Each new language gets a main-TM content processor and, when requested,
 * a main-TM report. The user settings service given to the constructor is passed to every
 * processor it creates.
 */
using System;
using Garletor.Desktop.Platform.Services;
using Garletor.LanguagePlatform.TranslationMemory;
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Task to update the main translation memory with the translations contained in the project files
    /// </summary>
    internal class UpdateMasterTmTask : AbstractUpdateTmTask
    {
        public UpdateMasterTmTask(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        protected override AbstractUpdateTmContentProcessor GetUpdateTmProcessor(ILanguageDirection languageDirection, ProjectCascade cascade,
                                                                                                            Settings.TranslationMemoryUpdateTaskSettings UpdateTaskSettings)
        {
            return new UpdateMasterTmContentProcessor(languageDirection, cascade, UpdateTaskSettings, _userSettingsService);
        }

        protected override ProjectCascade GetCascade(ILanguageDirection languageDirection)
        {
            return LanguageDirectionHelper.CreateCascade(languageDirection, CascadeFilter, null, false, false);
        }

        private const string AdaptiveMachineTranslationUriScheme = "bmslanguagecloud";
        private readonly IUserSettingsService _userSettingsService;

        /// <summary>
        /// The three tests are ORed, so one is enough. An entry not marked for update always yields
        /// true. A marked entry that is not project-type yields true only when its provider's URI
        /// scheme contains the constant, which is a substring match rather than an equality test.
        /// </summary>
        private bool CascadeFilter(ProjectCascadeEntryData entryData)
        {
            return !entryData.ProjectCascadeEntryItem.PerformUpdate || //ignore entries that are not selected by the user for update 
                   entryData.ProjectCascadeEntryType == ProjectCascadeEntryType.Project ||  //main-tm should only update the main tm
                   entryData.ProjectCascadeEntryItem.MainTranslationProviderItem.Uri.Scheme.Contains(AdaptiveMachineTranslationUriScheme); //LanguageCloud, skip as we don't have access to it's API for update
        }

        /// <summary>
        /// Called once per language when the CreateReport setting is on. The preamble comes from
        /// the task id, the current project and the cascade, followed by the settings.
        /// </summary>
        protected override AbstractUpdateTmTaskReport GetUpdateTmReport(IExecutingTaskFile executingTaskFile, Settings.TranslationMemoryUpdateTaskSettings updateSettings,
            ProjectCascade cascade)
        {
            UpdateMainTmTaskReport report = new UpdateMainTmTaskReport(executingTaskFile.TranslatableFile.LanguageDirection);
            report.AddReportPreamble(this.Task.Id, this.CurrentProject, cascade);
            report.AddSettings(updateSettings);
            return report;
        }

        /// <summary>
        /// The report is finalised before the run time is added. The published report reuses the
        /// report's own data and language direction.
        /// </summary>
        protected override void CreateTaskReport(AbstractUpdateTmContentProcessor processor)
        {
            processor.FinaliseReport();
            //write the batch processing time
            processor.Report.AddTaskRunTime(TaskRunTime);
            Task.CreateReport(TaskTemplate, StringResources.UpdateMainTmReport_Name, StringResources.UpdateMainTmReport_Description,
                                        processor.Report.Data, processor.Report.LanguageDirection);
        }
    }
}
