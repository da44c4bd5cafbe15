/*
 * Specialises the TM update task for the project TM. Its cascade filter flags entries not marked
 * for update and main-type entries. Each new language gets a project-TM content processor, built
 * with the user settings service from the constructor, and a project-TM report when requested.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi.Implementation;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Task to update the project TM with the translations contained in the project files
    /// </summary>
    internal class UpdateProjectTmTask : AbstractUpdateTmTask
    {
        public UpdateProjectTmTask(IUserSettingsService userSettingsService)
        {
            _userSettingsService = userSettingsService;
        }

        protected override AbstractUpdateTmContentProcessor GetUpdateTmProcessor(ILanguageDirection languageDirection, ProjectCascade cascade, Settings.TranslationMemoryUpdateTaskSettings updateTaskSettings)
        {
            return new UpdateProjectTmContentProcessor(languageDirection, cascade, updateTaskSettings, _userSettingsService);
        }

        protected override ProjectCascade GetCascade(ILanguageDirection languageDirection)
        {
            return LanguageDirectionHelper.CreateCascade(languageDirection, CascadeFilter, null, false, false);
        }

        /// <summary>
        /// Unlike the main TM filter, this one has no URI test and reads no instance state. A
        /// marked entry that is not main-type yields false.
        /// </summary>
        private static bool CascadeFilter(ProjectCascadeEntryData entryData)
        {
            return !entryData.ProjectCascadeEntryItem.PerformUpdate || //ignore entries that are not selected by the user for update 
                   entryData.ProjectCascadeEntryType == ProjectCascadeEntryType.Main; //project-tm should only update the project tm
        }

        /// <summary>
        /// Matches the main TM version except for the report class, whose constructor fixes the
        /// report name and description.
        /// </summary>
        protected override AbstractUpdateTmTaskReport GetUpdateTmReport(IExecutingTaskFile executingTaskFile, Settings.TranslationMemoryUpdateTaskSettings updateSettings, ProjectCascade cascade)
        {
            UpdateProjectTmTaskReport report = new UpdateProjectTmTaskReport(executingTaskFile.TranslatableFile.LanguageDirection);
            report.AddReportPreamble(this.Task.Id, this.CurrentProject, cascade);
            report.AddSettings(updateSettings);
            return report;
        }

        private readonly IUserSettingsService _userSettingsService;

        /// <summary>
        /// Follows the same order as the main TM task; only the localized name and description
        /// passed to CreateReport differ.
        /// </summary>
        protected override void CreateTaskReport(AbstractUpdateTmContentProcessor processor)
        {
            processor.FinaliseReport();
            //write the batch processing time
            processor.Report.AddTaskRunTime(TaskRunTime);
            Task.CreateReport(TaskTemplate, StringResources.UpdateProjectTmReport_Name, StringResources.UpdateProjectTmReport_Description,
                                        processor.Report.Data, processor.Report.LanguageDirection);
        }
    }
}
