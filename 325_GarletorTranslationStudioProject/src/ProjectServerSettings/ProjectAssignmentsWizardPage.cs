/*
 * Supplies a project-wizard page that shows the server planning and assignments view and writes
 * the edited assignments into the project's settings. The view is built lazily: the first
 * GetControl call registers a messenger and two facade factories in ServiceLocator.Default, then
 * builds the view from the target languages, the loaded assignments and the server address. OnShow
 * depends on that view existing, so GetControl must run before it. Each OnShow pushes fresh values
 * into the view and sends a RefreshMessage over the registered messenger. OnNext saves the
 * assignments, and Dispose removes the three registrations and disposes the view if one was made.
 */
using Microsoft.Extensions.Logging;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Wizard;
using Garletor.Desktop.Platform.Wizard.Interfaces;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Mvvm;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Views;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Facade;
using Garletor.Platform.Interfaces.UI;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Implementation.Server;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Models;
using Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings.Messages;
using System;
using System.Collections.Generic;
using Garletor.ProjectApi.Server;
using Garletor.TranslationStudio.ProjectManagement;

namespace Garletor.TranslationStudio.ProjectManagement.ProjectServerSettings
{
    public class ProjectAssignmentsWizardPage : AbstractInternalWizardPage<IProjectWizardData>
    {
        /// <summary>
        /// Defers service registration and view creation until the wizard first asks for the
        /// control, so a page that is never displayed registers nothing.
        /// </summary>
        private readonly Lazy<ProjectPlanningAndAssignmentsView> _control;
        private ObservableCollection<ProjectAssignment> _assignments;
        private ProjectPlanningAndAssignmentsView _view;

        public ProjectAssignmentsWizardPage()
        {
            // The factory fills _view as a side effect, and OnShow reads _view directly rather
            // than through _control.
            _control = new Lazy<ProjectPlanningAndAssignmentsView>(
                () =>
                {
                    WireServiceLocator();
                    CreateView();

                    return _view;
                });
        }

        public override bool Available 
        {
            // Availability comes only from the project's publish data, so a value passed to the
            // setter is stored on the base class but never changes what this getter returns.
            get => HasPublishInformation();
            set => base.Available = value;
        }

        private ObservableCollection<ProjectAssignment> Assignments
        {
            get
            {
                // Loads once and caches, so later edits made through the view stay in the same
                // collection that SaveSettings reads.
                if (_assignments == null)
                {
                    LoadAssignments();
                }

                return _assignments;
            }
        }

        private IProject Project => Site?.Data?.Project;

        private IPublishProjectOperation PublishInformation => Project?.PublishProjectOperation;

        /// <summary>
        /// Dereferences PublishInformation and its ServerUri without a null check, which relies on
        /// HasPublishInformation having made the page available.
        /// </summary>
        private string ServerAddress => PublishInformation.ServerUri.ToString();

        private IEnumerable<Language> TargetLanguages =>
            Project.LanguageDirections.Select(l => l.TargetLanguage);

        public override void Dispose()
        {
            UnwireServiceLocator();

            // Only disposes the view if the lazy factory ran, since reading Value here would
            // otherwise build a view just to dispose it.
            if (_control.IsValueCreated)
            {
                _control.Value.Dispose();
            }
        }

        public override IWizardControl GetControl()
        {
            return _control.Value;
        }

        public override bool OnCancel()
        {
            // Cancelling goes ahead only when the user answers Yes, and any other answer keeps the
            // wizard open.
            return Site.Wizard.MessageService.AskYesNoQuestion(
                StringResources.ProjectWizard_ConfirmCancel) ==
                   Buttons.Yes;
        }

        public override bool OnNext()
        {
            // Returning true always lets the wizard advance after the save.
            SaveSettings();

            return true;
        }

        public override void OnShow(bool first, bool back)
        {
            // Target languages and the server are read again on every show, because earlier wizard
            // pages may have changed the project since the view was built.
            _view.TargetLanguages = TargetLanguages;
            _view.Server = ServerAddress;

            TriggerRefresh();
        }

        private void CreateView()
        {
            _view = new ProjectPlanningAndAssignmentsView
            {
                TargetLanguages = TargetLanguages, Assignments = Assignments, Server = ServerAddress
            };
        }

        private bool HasPublishInformation()
        {
            // All three must hold: a publish operation, a server URI, and a non-null, non-empty
            // organization path.
            return (PublishInformation != null) &&
                   (PublishInformation.ServerUri != null) &&
                   (!string.IsNullOrEmpty(PublishInformation.OrganizationPath));
        }

        private void LoadAssignments()
        {
            // Starts from the template's planning assignments when the project has a template, and
            // otherwise from an empty list.
            if (Project.ProjectTemplate != null)
            {
                var settings = Project.ProjectTemplate.Settings.GetSettingsGroup<ProjectPlanningSettings>();

                _assignments = new ObservableCollection<ProjectAssignment>(
                    settings.Assignments.Value.Select(ProjectAssignment.FromSettings));
            }
            else
            {
                _assignments = new ObservableCollection<ProjectAssignment>();
            }
        }

        private void SaveSettings()
        {
            // Writes to the project's own settings rather than the template's, replacing the
            // stored list with a new one converted from the current collection.
            var settings = Project.Settings.GetSettingsGroup<ProjectPlanningSettings>();
            settings.Assignments.Value =
                new List<ProjectAssignmentSettings>(_assignments.Select(s => s.ToSettings()));
        }

        private void TriggerRefresh()
        {
            var serviceLocator = ServiceLocator.Default;
            var messenger = serviceLocator.Resolve<IMessenger>();
            messenger.Send(new RefreshMessage(this));
        }

        private void UnwireServiceLocator()
        {
            var serviceLocator = ServiceLocator.Default;

            serviceLocator.Deregister<IMessenger>();
            serviceLocator.Deregister<IProjectServerFacadeFactory>();
            serviceLocator.Deregister<IProjectServersFacade>();
        }

        private void WireServiceLocator()
        {
            var serviceLocator = ServiceLocator.Default;
            var messenger = new Messenger();
            // The lambda captures one messenger, so every resolution returns that same instance
            // and both the sender in TriggerRefresh and any subscribers share it.
            serviceLocator.Register<IMessenger>(() => messenger);
            serviceLocator.Register<IProjectServerFacadeFactory>(() => new ProjectServersFacedeFactory());
            serviceLocator.Register<IProjectServersFacade>(() => new ProjectServersFacade());
        }
    }
}
