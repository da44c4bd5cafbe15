/*
 * Automatic task that updates project translation memories through overrides called by the base
 * task: it builds a cascade filtered by a static predicate, processes content with the project-TM
 * processor, and prepares a report, then finalises that report, stamps it with the run time and
 * hands it to the task.
 */
using Garletor.ProjectApi.TaskImplementation;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// This task is an Automatic Task to update the project TM.
    /// </summary>
    [AutomaticTask( Id = "Garletor.ProjectApi.AutomaticTasks.UpdateProjectTm", Name = "UpdateProjectTmTask_Name", Description = "UpdateProjectTmTask_Description" )]
    [SupportedFileType( TaskFileType.Garletor )]
    [RequiresSettingsPage( "BatchProcessing_TranslationMemoryUpdate" )]
    internal class UpdateProjectTmTask : AbstractUpdateTmTask
    {
        protected override AbstractUpdateTmContentProcessor GetUpdateTmProcessor( ILanguageDirection languageDirection,
            ProjectCascade cascade,
            TranslationMemoryUpdateTaskSettings UpdateTaskSettings )
        {
            // Uses the project processor, so hashes go to metadata rather than to the main-TM hash
            // field.
            return new UpdateProjectTmContentProcessor( languageDirection, cascade, UpdateTaskSettings );
        }

        protected override ProjectCascade GetCascade( ILanguageDirection languageDirection )
        {
            return LanguageDirectionHelper.CreateCascade( languageDirection, CascadeFilter, null, false, false );
        }

        private static bool CascadeFilter( ProjectCascadeEntryData entryData )
        {
            // True for any entry not flagged PerformUpdate and for every project TM entry: e.g. a
            // main TM flagged for update gives false, the same TM unflagged gives true, and a
            // project TM always gives true.
            return ( !entryData.ProjectCascadeEntryItem.PerformUpdate || entryData.ProjectCascadeEntryType == ProjectCascadeEntryType.ProjectTranslationMemory);
        }

        protected override AbstractUpdateTmTaskReport GetUpdateTmReport( IExecutingTaskFile executingTaskFile, TranslationMemoryUpdateTaskSettings updateSettings, ProjectCascade cascade )
        {
            UpdateProjectTmTaskReport report = new UpdateProjectTmTaskReport( executingTaskFile.TranslatableFile.LanguageDirection );
            report.AddReportPreamble( this.Task.Id, CurrentProject, cascade );
            report.AddSettings( updateSettings );
            return ( report );
        }

        protected override void CreateTaskReport( AbstractUpdateTmContentProcessor processor )
        {
            // Finalised before the run time is added and before Report.Data is passed on, so the
            // created report holds the completed data.
            processor.FinaliseReport();
            processor.Report.AddTaskRunTime( TaskRunTime );

            this.Task.CreateReport( TaskTemplate,
                StringResources.UpdateProjectTmReport_Name,
                StringResources.UpdateProjectTmReport_Description,
                processor.Report.Data,
                processor.Report.LanguageDirection );
        }
    }
}
