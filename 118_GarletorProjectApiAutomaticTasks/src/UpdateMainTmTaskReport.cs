using Garletor.ProjectApi;
using Garletor.ProjectApi.Helpers;
using Garletor.ProjectApi.Reporting;
using Garletor.LanguagePlatform.TranslationMemory;

namespace Garletor.ProjectApi.AutomaticTasks.UpdateTm
{
    /// <summary>
    /// Class to handle all aspects of reporting for updating the main TM.
    /// </summary>
    internal class UpdateMainTmTaskReport : AbstractUpdateTmTaskReport
    {
        /// <summary>
        /// The identifier "updateMainTm" tells this report apart from the project TM report and is
        /// passed to the base class along with the description.
        /// </summary>
        public UpdateMainTmTaskReport( ILanguageDirection languageDirection )
            : base( "updateMainTm", StringResources.UpdateMainTmReport_Description, languageDirection )
        {
        }
    }
}
