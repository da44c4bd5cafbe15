/*
 * Job that downloads a Language Cloud project by id and turns it into a local Studio project. It
 * builds a StudioBFF client, fetches the project download synchronously and passes the result to
 * the integrator. The project id also serves as the job's title.
 */
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.ApiClientSdk.StudioBFF.Models;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.Implementation;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.LCProjectWizard.SaveData.Jobs
{
    public class DownloadLCProjectJob : AbstractJobRequest
    {
        private readonly string _projectID;
        private readonly ILanguageCloudProjectIntegrator _languageCloudProjectIntegrator;
        private readonly IApiClientBuilder _apiClientBuilder;
        public DownloadLCProjectJob(string projectID, ILanguageCloudProjectIntegrator languageCloudProjectIntegrator, IApiClientBuilder apiClientBuilder)
            : base(projectID, false)
        {
            _projectID = projectID;
            _languageCloudProjectIntegrator = languageCloudProjectIntegrator;
            _apiClientBuilder = apiClientBuilder;
        }
        public override void Execute(IJobExecutionContext context)
        {
            // A default client is built inside Execute, on each run, rather than held by the job.
            var studioBFFService = _apiClientBuilder.BuildDefault<IStudioBFFService, StudioBFFService>();
            // Starts the download on the thread pool and blocks until it completes; a failure is
            // rethrown unwrapped and ends the job before any project is created.
            var projectDownload = ((Task.Run(() => studioBFFService.DownloadProjectAsync(_projectID,true)))).GetAwaiter().GetResult();

            // Runs only after the download has fully returned, so the integrator always receives a
            // completed download.
            _languageCloudProjectIntegrator.CreateStudioProject(projectDownload);
        }
    }
}
