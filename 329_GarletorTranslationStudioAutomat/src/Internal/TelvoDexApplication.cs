/*
 * Hooks this application into a studio window when its relay is registered. It gathers window and
 * plugin services and builds a ProjectRelayService from them. It also listens for notices that a
 * file descriptor should be exempted, and forwards each notice's id to the file descriptor
 * exception service.
 */
using System;
using System.Reactive.Linq;
using System.Windows.Forms;
using Microsoft.Extensions.Logging;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.PluginManagement;
using Garletor.ProjectAutomation.Core;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using Garletor.TranslationStudioAutomation.IntegrationApi.Extensions;
using Garletor.Desktop.Platform.Services;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    public sealed class TelvoDexApplication : AbstractApplication
    {
        private ProjectRelayService _projectRelayService;

        protected override void RegisterRelay(IStudioWindow window)
        {
            // Base registration runs before any services are resolved here.
            base.RegisterRelay(window);

            var packageOpener = StudioPluginManager.Resolve<IUIPackageOpener>();
            // Project management comes from the window's own service context, while the other
            // three services are resolved through the plugin manager.
            var projectManagementService = window.ServiceContext.GetService<IProjectManagementService>();
            var eventAggregator = StudioPluginManager.Resolve<IEventAggregator>();
            var returnPackageWizardPresenter =
                StudioPluginManager.Resolve<IReturnPackageWizardPresenter>();

            _projectRelayService = new ProjectRelayService(eventAggregator, projectManagementService, window, returnPackageWizardPresenter, packageOpener);

            // If the aggregator returns no event object, the null-conditional call skips
            // subscribing and exemption notices go unhandled.
            var exceptionalAddFileDescriptorEvents = eventAggregator.GetEvent<AddFileDescriptorExceptionNotificationEvent>();
            exceptionalAddFileDescriptorEvents?.Subscribe(OnFileDescriptorExceptionAdded);
        }

        private void OnFileDescriptorExceptionAdded(AddFileDescriptorExceptionNotificationEvent addFileDescriptorEvent)
        {
            // The exception service is resolved again on every notice instead of once during
            // registration.
            var fileDescriptorExceptionService = StudioPluginManager.Resolve<IFileDescriptorExceptionService>();
            fileDescriptorExceptionService.AddDescriptorException(addFileDescriptorEvent
                .ExemptedFileDescriptorId);
        }
    }
}
