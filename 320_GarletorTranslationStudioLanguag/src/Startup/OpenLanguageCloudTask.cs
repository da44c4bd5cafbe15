/*
 * Command-line handler for the openLCTask argument, which opens a cloud task in the application.
 * ProcessCommandLine signs the user in, showing the dialog if needed, and requires a non-empty
 * argument value and a project management service from Window. It then parses the value into an
 * OpenTaskIdentifier and starts ImportAsync on a thread-pool task without awaiting it. ImportAsync
 * checks the link's tenant against the user's accounts and selected account, and builds a
 * tenant-bound BFF client. It fills in the task and project names from the task details, then
 * hands everything to a task importer.
 */
using Microsoft.Extensions.Logging;

using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.BestMatchServiceStudioIntegration.Common.Account;
using Garletor.BestMatchServiceStudioIntegration.Common.Exceptions;
using Garletor.BestMatchServiceStudioIntegration.Common.Utils;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.Interfaces.CommandLine;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.Services;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Authentication;
using System.Threading.Tasks;

namespace Garletor.TranslationStudio.LanguageCloud.Startup
{
    internal class OpenLanguageCloudTask : IWindowAwareCommandLineProcessor
    {
        /// <summary>
        /// The argument name is matched against the command line and also declared in
        /// SupportedArguments, so both must stay in step.
        /// </summary>
        private const string OpenLanguageCloudTaskArgument = "openLCTask";
        private readonly ILogger _log;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IApiClientBuilder _apiClientBuilder;
        private readonly IMessageService _messageService;
        private readonly ILanguageCloudTaskImporterBuilder _languageCloudTaskImporterBuilder;
        private readonly ITaskManagementService _taskManagementService;

        public OpenLanguageCloudTask(
            ILogger<OpenLanguageCloudTask> logger, 
            ILanguageCloudService languageCloudService,
            IApiClientBuilder apiClientBuilder, 
            IMessageService messageService,
            ILanguageCloudTaskImporterBuilder languageCloudTaskImporterBuilder,
            ITaskManagementService taskManagementService)
        {
            _log = logger;
            _languageCloudService = languageCloudService;
            _apiClientBuilder = apiClientBuilder;
            _messageService = messageService;
            _languageCloudTaskImporterBuilder = languageCloudTaskImporterBuilder;
            _taskManagementService = taskManagementService;

            // Only the cloud service is validated; a null one is logged and then rejected with
            // ArgumentNullException.
            if (_languageCloudService == null)
            {
                _log.LogError(StringResources.LC_Service_NotAvailable);
                throw new ArgumentNullException(nameof(languageCloudService));
            }
        }

        /// <summary>
        /// The host sets this before ProcessCommandLine runs, which reads it without a null check.
        /// </summary>
        public IStudioWindow Window { get; set; }

        public string TaskName => StringResources.OpenLCTaskName;

        public string TaskDescription => StringResources.OpenLCTaskDescription;

        public void ProcessCommandLine(CommandLineArguments args)
        {
            var openLCTaskArgument = args[OpenLanguageCloudTaskArgument];
            if (openLCTaskArgument == null)
            {
                // The argument is not present
                return;
            }

            // If the user does not end up signed in, even after the dialog, the argument is
            // dropped without a message.
            if (!_languageCloudService.EnsureLoggedIn(new LoginInformation() { ShowLoginDialog = true }))
            {
                return;
            }

            // Only the first value is used, and SupportedArguments limits the argument to exactly
            // one. A null Values gives a null ctx, which the check below rejects.
            var ctx = openLCTaskArgument.Values?.FirstOrDefault();

            var hasProjectManagementService = Window.ServiceContext.TryGetService<IProjectManagementService>(out var projectManagementService);

            if (!hasProjectManagementService || string.IsNullOrEmpty(ctx))
            {
                return;
            }

            // For example, "...?tenant=LC-abc&taskId=7&projectId=9" yields tenant "abc", task "7"
            // and project "9".
            var openTaskIdentifier = new OpenTaskIdentifier(ctx);

            // The returned task is discarded, so ProcessCommandLine returns at once, and nothing
            // here observes the import's completion or exceptions.
            _ = Task.Run(async () => await ImportAsync(Window, openTaskIdentifier, projectManagementService));
        }

        /// <summary>
        /// Any exception that reaches the outer handler is logged by its message and rethrown into
        /// the discarded task.
        /// </summary>
        private async Task ImportAsync(IStudioWindow window, OpenTaskIdentifier openTaskIdentifier, IProjectManagementService projectManagementService)
        {
            try
            {
                // The tenant is compared by exact Id with the user's accounts, so it must already
                // have its prefix stripped by OpenTaskIdentifier.
                var openTaskAccount = _languageCloudService.Accounts.FirstOrDefault(ac => ac.Id == openTaskIdentifier.TenantId);

                if (openTaskAccount == null)
                {
                    _messageService.ShowInformation(StringResources.ImportTask_WrongAccoutLoggedIn);
                    return;
                }
                else if (openTaskAccount.Id != _languageCloudService.SelectedAccount.Id)
                {
                    // The tenant belongs to one of the user's accounts but not the selected one;
                    // the user is told, and no account switch happens here.
                    _messageService.ShowInformation(StringResources.ImportTask_WrongTenant);
                    return;
                }

                // The client is bound to the link's tenant, which the checks above have made equal
                // to the selected account.
                var bffService = _apiClientBuilder.BuildWithMultiTenant<IStudioBFFService, StudioBFFService>(openTaskAccount.Id);

                try
                {
                    // Names are looked up only when all three ids are present; otherwise the
                    // importer receives an identifier whose TaskName and ProjectName stay null.
                    if (!string.IsNullOrWhiteSpace(openTaskIdentifier.TaskId) 
                        && !string.IsNullOrWhiteSpace(openTaskIdentifier.ProjectId) 
                        && !string.IsNullOrWhiteSpace(openTaskIdentifier.TenantId))
                    {
                        var taskDetailsResponse = await _taskManagementService.GetTaskDetails(openTaskIdentifier.TaskId, bffService);

                        openTaskIdentifier.ProjectName = taskDetailsResponse.ProjectName;
                        // The display name joins the task name and its file, so "Review" and
                        // "a.docx" give "Review: a.docx".
                        openTaskIdentifier.TaskName = taskDetailsResponse.Name + ": " + taskDetailsResponse.FileName;
                    }
                }
                catch (Exception ex)
                {
                    // Authentication, authorization and entity errors from the detail lookup are
                    // reported with one message, and the import stops; any other error is rethrown
                    // to the outer handler.
                    if (ex is LanguageCloudAuthenticationException || ex is LanguageCloudAuthorizationException || ex is AuthenticationException || ex is LanguageCloudEntityException)
                    {
                        _messageService.ShowInformation(StringResources.ImportTask_WrongAccountMessage);
                        return;
                    }

                    throw;
                }

                // The importer receives the same tenant-bound client that was used for the detail
                // lookup.
                var languageCloudTaskImporter = _languageCloudTaskImporterBuilder.BuildLanguageCLoudTaskImporter(
                    openTaskIdentifier, 
                    window, 
                    projectManagementService,
                    bffService);

                var success = await languageCloudTaskImporter.ImportAsync(projectManagementService.ProjectsProvider);                
            }
            catch (Exception ex)
            {
                // Only the exception message is logged; the bare throw keeps the original stack
                // trace.
                _log.LogError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// A new list is built on each read; it declares the argument with exactly one value, and
        /// the sample shows the link shape that OpenTaskIdentifier parses.
        /// </summary>
        public IEnumerable<CommandLineArgumentDefinition> SupportedArguments
        {
            get
            {
                return new List<CommandLineArgumentDefinition>
                {
                    new CommandLineArgumentDefinition(OpenLanguageCloudTaskArgument, StringResources.OpenLCTaskArgumentDescription)
                    {
                        MinValues = 1,
                        MaxValues = 1,
                        SampleValues = new []{ "sdlproject.lctask.https://languagecloud.example/?tenant=<TenantId>&taskId=<TaskId>&projectId=<ProjectId>" }
                    }
                };
            }
        }

    }
}
