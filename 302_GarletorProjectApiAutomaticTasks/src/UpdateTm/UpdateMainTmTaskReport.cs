namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// This is the xml report file for the main TM update task
    /// </summary>
    internal class UpdateMainTmTaskReport : AbstractUpdateTmTaskReport
    {
        /// <summary>
        /// "updateMainTm" is the task name handed to the report base.
        /// </summary>
        public UpdateMainTmTaskReport(ILanguageDirection languageDirection)
            : base("updateMainTm", StringResources.UpdateMainTmReport_Description, languageDirection)
        {
        }
    }
}
