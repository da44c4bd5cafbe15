/*
 * Runs as a job that updates a project with document user details from Language Cloud. The
 * constructor stores the project, logger, document users collector, StudioBFF client and updater,
 * and passes the user-details title and true to the base job. Execute hands all of them to the
 * updater in one call. On success it reports 100 percent. On any exception it logs the error,
 * reports the failure text and cancels the job context.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.LanguageCloud.Common.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using System;

namespace Garletor.TranslationStudio.LanguageCloud.Services
{
    public class UserDetailsJobRequest : AbstractJobRequest
    {
        private readonly IStudioBFFService _studioBFFService;
        private readonly ILanguageCloudProjectUserDetailsUpdater _languageCloudProjectUserDetailsUpdater;
        private readonly ILogger _log;
        private readonly IProject _project;
        private readonly IDocumentUsersCollector _translatableFileUsersCollector;

        public UserDetailsJobRequest(IProject project, ILogger log, IDocumentUsersCollector translatableFileUsersCollector, IStudioBFFService studioBFFService, ILanguageCloudProjectUserDetailsUpdater languageCloudProjectUserDetailsUpdater)
            : base(StringResources.UserDetails_FromLanguageCloud, true)
        {
            _project = project;
            _log = log;
            _studioBFFService = studioBFFService;
            _languageCloudProjectUserDetailsUpdater = languageCloudProjectUserDetailsUpdater;
            _translatableFileUsersCollector = translatableFileUsersCollector;
        }

        public override void Execute(IJobExecutionContext context)
        {
            try
            {
                // The updater does all the work; this job only wraps it with progress reporting
                // and error handling.
                _languageCloudProjectUserDetailsUpdater.UpdateProjectWithDocumentUserIds(_project, _translatableFileUsersCollector, _studioBFFService, _log);
                context.ReportProgress(100, null);
            }
            catch (Exception ex)
            {
                _log.LogError(ex, ex.Message);
                context.ReportProgress(StringResources.UserDetails_FromLanguageCloud_Failed);
                context.Cancel();
            }
        }
    }
}
