/*
 * A job request that starts the workflow of a Language Cloud project by id. Execute blocks until
 * the provider call completes. The project id is also used as the job's name.
 */
using System.Threading.Tasks;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.DataProviders;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class StartWorkflowJob : AbstractJobRequest
    {
        private readonly string _projectID;
        private readonly IProjectProvider _projectProvider;

        public StartWorkflowJob(IProjectProvider projectProvider, string projectID) : base(projectID)
        {
            _projectID = projectID;
            _projectProvider = projectProvider;
        }

        public override void Execute(IJobExecutionContext context)
        {
            // Exceptions from StartWorkflow propagate out of Execute unwrapped, so the job fails
            // with them.
            var task = Task.Run(() => _projectProvider.StartWorkflow(_projectID))
            .GetAwaiter().GetResult();
        }
    }
}
