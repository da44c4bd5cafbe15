/*
 * Background job that saves the wizard's project data through the project provider. It stores the
 * returned id in ProjectID, which stays null until Execute finishes, so callers must read it only
 * after the job has run.
 */
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;

using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class CreateLCProjectJob : AbstractJobRequest
    {
        private readonly LanguageCloudProjectWizardData _languageCloudProjectWizardData;
        private readonly IProjectProvider _projectProvider;
        public string ProjectID { get; set; }
        public CreateLCProjectJob(IProjectProvider projectProvider, LanguageCloudProjectWizardData languageCloudProjectWizardData) : base(languageCloudProjectWizardData.ProjectName, false)
        {
            _languageCloudProjectWizardData = languageCloudProjectWizardData;
            _projectProvider = projectProvider;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // Runs the async save on the thread pool and blocks the job thread until it ends;
            // GetAwaiter().GetResult() rethrows a failure as its original exception rather than an
            // AggregateException.
            var projectID = ((Task.Run(async () => await _projectProvider.SaveProject(_languageCloudProjectWizardData)))).GetAwaiter().GetResult();
            ProjectID = projectID;          
        }
    }
}
