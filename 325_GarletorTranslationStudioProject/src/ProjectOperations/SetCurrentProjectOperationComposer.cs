/*
 * Builds the operation tree that runs when a project is made current, choosing a path by where the
 * project lives. Cloud projects get a sign-in verification step, and if they also pass the
 * allowed, not-deleted-or-archived and not-disabled checks, a download step. Projects not in the
 * cloud that pass the same checks become the current project, and a double-click event also
 * switches to the files view. The event args passed to Build reach only the double-click check;
 * the studio service and integrator reach only the download step.
 */
using Microsoft.Extensions.Logging;
using Garletor.ApiClientSdk.StudioBFF;
using Garletor.BestMatchServiceStudioIntegration.Common;
using Garletor.Desktop.Platform.DispatcherWrapper;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Operations;
using Garletor.ProjectApi.Implementation.Specification;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Api.TranslationMemory;
using Garletor.TranslationStudio.LanguageCloud.Interfaces;
using Garletor.TranslationStudio.LanguageCloud.ProjectOperations;
using Garletor.TranslationStudio.ProjectManagement.Specification;
using System;
using System.Collections.Generic;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectOperations
{
    public class SetCurrentProjectOperationComposer : ISetCurrentProjectOperationComposer
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMessageService _messageService;
        private readonly ITranslationProviderService _translationProviderService;
        private readonly ILanguageCloudService _languageCloudService;
        private readonly IDownloadProjectNotifier _downloadProjectNotifier;
        private readonly ILoggerFactory _loggerFactory;
        private readonly IApplicationDispatcher _applicationDispatcher;

        /// <summary>
        /// Only stores the services; every operation object is created fresh in Build, so each call
        /// returns an independent tree.
        /// </summary>
        public SetCurrentProjectOperationComposer(IProjectManagementService projectManagementService, IEventAggregator eventAggregator, IMessageService messageService, ITranslationProviderService translationProviderService, ILanguageCloudService languageCloudService, IDownloadProjectNotifier downloadProjectNotifier, ILoggerFactory loggerFactory, IApplicationDispatcher applicationDispatcher)
        {
            _projectManagementService = projectManagementService;
            _eventAggregator = eventAggregator;
            _messageService = messageService;
            _translationProviderService = translationProviderService;
            _languageCloudService = languageCloudService;
            _downloadProjectNotifier = downloadProjectNotifier;
            _loggerFactory = loggerFactory;
            _applicationDispatcher = applicationDispatcher;
        }

        public IProjectOperation Build(EventArgs e, IStudioBFFService studioBFFService, ILanguageCloudProjectIntegrator languageCloudProjectIntegrator)
        {
            // The allowed check and the deleted-or-archived check are created once and shared by
            // the cloud and local branches below, so both branches test a project with the same
            // instances.
            var isProjectAllowedSpecification = new IsProjectAllowedSpecification(_messageService, _translationProviderService);
            var notAllowDeletedOrArchivedGSProjectSpecification = new NotAllowDeletedOrArchivedGSProjectSpecification(_messageService);
            // This instance is shared between the download branch's condition and the download
            // operation itself; the other in-cloud checks in the tree are separate instances.
            var inCloudProjectSpecification = new InCloudProjectSpecification();

            // The verification operation carries its own in-cloud check, in addition to the
            // condition that wraps it in the first node.
            var verificationOperation = new LanguageCloudSignInVerificationOperation(new InCloudProjectSpecification(), _languageCloudService);

            // The exception parser gets a logger categorised under this composer's type.
            var cloudExceptionParser = new CloudExceptionParser(_loggerFactory.CreateLogger<SetCurrentProjectOperationComposer>());

            var downloadOperation = new DownloadCloudProjectOperation(inCloudProjectSpecification, _eventAggregator, studioBFFService, languageCloudProjectIntegrator, cloudExceptionParser, _downloadProjectNotifier);

            // The second and third nodes include the in-cloud check and its negation respectively,
            // so for one project the in-cloud test picks the download path or the local
            // set-current path. The disabled, allowed and deleted-or-archived checks gate only
            // those two nodes, not the first.
            return new ProjectOperationCompositeExecuteAll
            {
                Nodes = new List<IProjectOperation>
                {
                    new ConditionalProjectOperation
                    {
                        // Verification runs for any cloud project, independently of the allowed,
                        // archived and disabled checks that gate the download.
                        Specification = new InCloudProjectSpecification(),
                        TruthProcessor = verificationOperation
                    },
                    new ConditionalProjectOperation
                    {
                        Specification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
                        {
                            inCloudProjectSpecification,
                            isProjectAllowedSpecification,
                            notAllowDeletedOrArchivedGSProjectSpecification,
                            new NotSpecification(new DisabledProjectSpecification())
                        }),
                        // Downloads a cloud project that is allowed, not deleted or archived, and not
                        // disabled.
                        TruthProcessor = downloadOperation
                    },
                    new ConditionalProjectOperation
                    {
                        Specification = new EveryProjectSpecification(new List<IProjectOperationSpecification>
                        {
                            new NotSpecification(new InCloudProjectSpecification()),
                            new NotSpecification(new DisabledProjectSpecification()),
                            isProjectAllowedSpecification,
                            notAllowDeletedOrArchivedGSProjectSpecification
                        }),
                        TruthProcessor = new ProjectOperationCompositeExecuteAll
                        {
                            Nodes = new List<IProjectOperation>
                            {
                                new SetCurrentProjectOperation(_projectManagementService),
                                new ConditionalProjectOperation
                                {
                                    Specification = new IsDoubleClickSpecification(e), TruthProcessor = new SwitchToFilesViewOperation(_projectManagementService, _applicationDispatcher)
                                }
                            }
                        }
                    }
                }
            };
        }
    }
}
