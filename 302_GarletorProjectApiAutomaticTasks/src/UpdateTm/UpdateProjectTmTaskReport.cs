namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{   
    /// <summary>
    /// This class represents the update project TM report
    /// </summary>
    internal class UpdateProjectTmTaskReport : AbstractUpdateTmTaskReport
    {        
        /// <summary>
        /// "updateProjectTm" is the task name handed to the report base.
        /// </summary>
        public UpdateProjectTmTaskReport(ILanguageDirection languageDirection) 
            : base("updateProjectTm", StringResources.UpdateProjectTmReport_Description, languageDirection)
        {
        }
    }
}
