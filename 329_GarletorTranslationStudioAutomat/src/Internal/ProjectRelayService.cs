/*
 * Subscribes to three plug-in project events on the event aggregator when constructed, and handles
 * each on the window's thread. An open-package event goes to the package opener with any extra
 * wizard pages. A return-package event looks up the project by its id and starts the return
 * package wizard. A refresh event reloads the project list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Garletor.Desktop.IntegrationApi.Wizard;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.TranslationStudio.Api.Packaging;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;

namespace Garletor.TranslationStudioAutomation.IntegrationApi.Internal
{
    /// <summary>
    /// Carries the project events plug-ins publish through the event aggregator to the program, on the window's
    /// thread: a project package to open, a return package to create, the project list to refresh.
    /// </summary>
    internal sealed class ProjectRelayService
    {
        private readonly IProjectManagementService _projectManagementService;
        private readonly IStudioWindow _window;
        private readonly IReturnPackageWizardPresenter _returnPackageWizardPresenter;
        private readonly IUIPackageOpener _packageOpener;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();

        public ProjectRelayService(IEventAggregator eventAggregator, IProjectManagementService projectManagementService, IStudioWindow window,
            IReturnPackageWizardPresenter returnPackageWizardPresenter, IUIPackageOpener packageOpener)
        {
            _projectManagementService = projectManagementService;
            _window = window;
            _returnPackageWizardPresenter = returnPackageWizardPresenter;
            _packageOpener = packageOpener;

            Subscribe<OpenProjectPackageEvent>(eventAggregator, OnOpenProjectPackage);
            Subscribe<CreateReturnPackageEvent>(eventAggregator, OnCreateReturnPackage);
            Subscribe<RefreshProjectsEvent>(eventAggregator, e => _projectManagementService.RefreshProjects());
        }

        private void Subscribe<TEvent>(IEventAggregator eventAggregator, Action<TEvent> handler)
        {
            var events = eventAggregator.GetEvent<TEvent>();
            // An event type for which the aggregator returns null is skipped, so no handler is
            // attached for it.
            if (events != null)
            {
                // Each handler is wrapped so that it runs on the window's thread, whichever thread
                // published the event.
                _subscriptions.Add(events.Subscribe(e => OnWindowThread(() => handler(e))));
            }
        }

        private void OnOpenProjectPackage(OpenProjectPackageEvent e)
        {
            _packageOpener.Execute(e.PackageFilePath, e.IconFilePath, e.ProjectOrigin, WizardDetail(e.FirstPages, e.LastPages));
        }

        private void OnCreateReturnPackage(CreateReturnPackageEvent e)
        {
            // ProjectId is parsed as a Guid, so a malformed id makes the Guid constructor throw
            // before the wizard is reached.
            var project = _projectManagementService.ProjectsProvider.GetProject(new Guid(e.ProjectId));
            // A missing file list is passed on as an empty list rather than null.
            _returnPackageWizardPresenter.CreateReturnPackage(project, e.TaskId, e.ProjectFiles ?? new List<Guid>(), WizardDetail(e.FirstPages, e.LastPages));
        }

        private static PackagingWizardDetail WizardDetail(IList<StudioWizardPage> firstPages, IList<StudioWizardPage> lastPages)
        {
            // Each page is converted to the internal wizard page type; a null page list stays null
            // instead of becoming an empty list.
            return new PackagingWizardDetail
            {
                FirstPages = firstPages?.Select(page => page.ToInternal()).ToList(),
                LastPages = lastPages?.Select(page => page.ToInternal()).ToList()
            };
        }

        private void OnWindowThread(Action action)
        {
            // From another thread the action is marshalled to the window through Invoke; on the
            // window's own thread it runs at once.
            if (_window.InvokeRequired)
            {
                _window.Invoke(action);
            }
            else
            {
                action();
            }
        }
    }
}
