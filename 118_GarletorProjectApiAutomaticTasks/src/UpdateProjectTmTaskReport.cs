using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Class to handle all aspects of reporting for the Project TM update.
    /// </summary>
    internal class UpdateProjectTmTaskReport : AbstractUpdateTmTaskReport
    {
        /// <summary>
        /// The identifier "updateProjectTm" marks this report as the project TM update report,
        /// unlike "updateMainTm".
        /// </summary>
        public UpdateProjectTmTaskReport( ILanguageDirection languageDirection )
            : base( "updateProjectTm", StringResources.UpdateProjectTmReport_Description, languageDirection )
        {
        }
    }
}
