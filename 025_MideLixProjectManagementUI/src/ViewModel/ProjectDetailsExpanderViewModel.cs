/*
 * Tracks the selected project for a details expander and builds its detail items through a
 * provider factory chosen for that project. A selection change, or a type change for the same
 * project, replaces Project and rebuilds ProjectDetails. File-count, file-update and refresh
 * events only re-raise the Project change, so the Languages list recomputes without rebuilding the
 * detail items. All subscriptions are made in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common.Interfaces;
using Garletor.TranslationStudio.Common.Projects;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using SelectedProjectChangedEvent = Garletor.ProjectApi.Events.SelectedProjectChangedEvent;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ProjectDetailsExpanderViewModel : ViewModelBase, IProjectDetailsExpanderViewModel, IDisposable
    {
        private readonly IProjectDetailsProviderFactoryStrategy _projectDetailsProviderFactoryStrategy;

        public ProjectDetailsExpanderViewModel(IEventAggregator eventAggregator,
            IProjectDetailsProviderFactoryStrategy projectDetailsProviderFactoryStrategy)
        {
            _projectDetailsProviderFactoryStrategy = projectDetailsProviderFactoryStrategy;

            // The Guid passed on is not used by OnFilesChanged, so a file change in any project
            // re-raises Project here.
            eventAggregator.GetEvent<FilesCountChangedEvent>().Subscribe(x => OnFilesChanged(x.Guid));
            eventAggregator.GetEvent<ProjectFilesUpdatedEvent>().Subscribe(x => OnFilesChanged(x.ProjectId));
            eventAggregator.GetEvent<ProjectsRefreshedEvent>().Subscribe(OnProjectsRefreshed);
            eventAggregator.GetEvent<ProjectTypeChangedEvent>().Subscribe(OnProjectTypeChanged);
            eventAggregator.GetEvent<SelectedProjectChangedEvent>().Subscribe(OnSelectedProjectChanged);
        }

        public ObservableCollection<ExpanderItemModel<IProject>> ProjectDetails
        {
            get => Get(() => ProjectDetails);
            set => Set(() => ProjectDetails, value);
        }

        public IProject Project
        {
            get => Get(() => Project);
            set => Set(() => Project, value);
        }

        [DependsUpon(nameof(Project))]
        public ICollection<Languages> Languages => GetLanguages();
        /// <summary>
        /// Returns an empty list while no project is selected; otherwise a single source-to-targets
        /// entry.
        /// </summary>
        private ICollection<Languages> GetLanguages()
        {
            if (Project == null)
            {
                return new List<Languages>();
            }

            var languages =
                new List<Languages>
                {
                    new Languages
                    {
                        SourceLanguage = new LanguageWrapper(Project.SourceLanguage),
                        TargetLanguages = Project.TargetLanguages.Select(tl => new LanguageWrapper(tl)).ToList()
                    }
                };

            return languages;
        }

        /// <summary>
        /// Chains strategy, factory, provider and details. A null result keeps the previous
        /// ProjectDetails in place rather than clearing it.
        /// </summary>
        private void CreateProjectDetails()
        {
            var detailsProviderFactory = _projectDetailsProviderFactoryStrategy.CreateProjectDetailsProviderFactory(Project);
            var generalProjectDetailsProvider = detailsProviderFactory.CreateProjectDetailsProvider();

            var projectDetails = generalProjectDetailsProvider.CreateProjectDetails();
            if (projectDetails != null)
            {
                ProjectDetails = new ObservableCollection<ExpanderItemModel<IProject>>(projectDetails);
            }
        }

        private void OnFilesChanged(Guid project)
        {
            RaisePropertyChanged(nameof(Project));
        }

        /// <summary>
        /// A null event is ignored; any other refresh re-raises Project whatever was refreshed.
        /// </summary>
        private void OnProjectsRefreshed(ProjectsRefreshedEvent obj)
        {
            if (obj != null)
            {
                RaisePropertyChanged(nameof(Project));
            }
        }

        private void OnProjectTypeChanged(ProjectTypeChangedEvent obj)
        {
            // Acts only when the event's project has the same Guid as the current one. The new
            // instance then replaces the old one, and the details are rebuilt for its changed
            // type.
            if (obj?.Project != null && Project != null && obj.Project.Guid == Project?.Guid)
            {
                Project = obj.Project;
                CreateProjectDetails();
            }
        }

        private void OnSelectedProjectChanged(SelectedProjectChangedEvent projectChangedEvent)
        {
            // Only the first of the selected projects is shown, and its details are rebuilt at
            // once.
            Project = projectChangedEvent.SelectedProjects.First();
            CreateProjectDetails();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
