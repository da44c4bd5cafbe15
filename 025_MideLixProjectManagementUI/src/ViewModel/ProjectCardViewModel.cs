/*
 * Backs one project card in a project list: it derives display values from an IProject (name,
 * customer, due date, word count, languages, progress), runs a download command through the shared
 * menu command list, and keeps this project's notification state. The constructor subscribes to
 * three aggregator events. A notification change rebuilds this project's notification groups,
 * publishes them and sets HasNotifications. The notifications expander being selected for this
 * project clears that flag. A completed project-list sync re-raises Project for cloud-sync
 * projects so the values derived from it can refresh. The detail view model is built lazily and
 * disposed with the card.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.IdentityModel.Tokens;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.Controls.Controls.MenuControlComboBox;
using Garletor.Desktop.Platform.Implementation.Notifications.Events;
using Garletor.Desktop.Platform.Implementation.Notifications.Interfaces;
using Garletor.Desktop.Platform.Implementation.Notifications.Model;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.FlagsControls;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Events;
using Garletor.TranslationStudio.Api;
using Garletor.TranslationStudio.Api.Common;
using Garletor.TranslationStudio.Api.ProjectManagement;
using Garletor.TranslationStudio.Common;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl.SourceTargetPair;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Interfaces.Helpers;
using MideLix.ProjectManagement.UI.Model.ProjectTypeIcon;

namespace MideLix.ProjectManagement.UI.ViewModel
{
    public class ProjectCardViewModel : ViewModelBase, IProjectCardViewModel, IDisposable
    {
        private readonly IManagerCommandsService _managerCommandsService;
        private readonly IProjectDetailViewModelBuilder _projectDetailViewModelBuilder;
        private readonly IProjectIconFactory _projectIconSelector;
        private readonly IEventAggregator _eventAggregator;
        private readonly INotificationsService _notificationsService;
        /// <summary>
        /// Cache for the ProjectDetailViewModel getter; null until first read and set back to null
        /// on dispose.
        /// </summary>
        private IProjectDetailViewModel _projectDetailViewModel;

        public ProjectCardViewModel(IProject project, IManagerCommandsService managerCommandsService,
            IProjectDetailViewModelBuilder projectDetailViewModelBuilder, IProjectIconFactory projectIconSelector,
            IEventAggregator eventAggregator, INotificationsService notificationsService)
        {
            Project = project;
            _managerCommandsService = managerCommandsService;
            _projectDetailViewModelBuilder = projectDetailViewModelBuilder;
            _projectIconSelector = projectIconSelector;
            _eventAggregator = eventAggregator;
            _notificationsService = notificationsService;

            // CanDownloadProject looks the menu command up again on every query, so the command's
            // availability follows the current command list.
            DownloadCloudProjectCommand = new DelegateCommand(OnDownloadCloudProject, CanDownloadProject);

            _eventAggregator.GetEvent<NotificationsExpanderSelectedEvent>()
                .Subscribe(OnNotificationsExpanderSelectedEvent);

            eventAggregator.GetEvent<NotificationsChangedEvent>().Subscribe(OnShowNotificationsEvent);
            eventAggregator.GetEvent<ProjectListSyncCompleteEvent>().Subscribe(OnProjectListSyncComplete);
        }

        public ICommand DownloadCloudProjectCommand { get; set; }

        [DependsUpon(nameof(Project))]
        [DependsUpon(nameof(HasNotifications))]
        public IProjectTypeIcon ProjectTypeIcon => _projectIconSelector.GetProjectTypeIcon(Project, HasNotifications);

        public IProjectDetailViewModel ProjectDetailViewModel
        {
            get
            {
                // Built once from the Project at first read; a later change to Project does not
                // rebuild it.
                if (_projectDetailViewModel == null)
                {
                    _projectDetailViewModel = _projectDetailViewModelBuilder.GetProjectDetailViewModel(Project);
                }

                return _projectDetailViewModel;
            }
        }

        public IProject Project
        {
            get => Get(() => Project);
            set => Set(() => Project, value);
        }

        public bool IsMenuOpened
        {
            get => Get(() => IsMenuOpened);
            set
            {
                Set(() => IsMenuOpened, value);

                // Reads the value just stored, so the event is published only on opening; closing
                // the menu publishes nothing.
                if (IsMenuOpened)
                {
                    _eventAggregator.Publish(new BurgerMenuClickedEvent(Project));
                }
            }
        }

        [DependsUpon(nameof(Project))]
        public string Name => Project.Name;

        [DependsUpon(nameof(Project))]
        public string Customer => Project.Customer?.Name ?? Garletor.TranslationStudio.Common.StringResources.CustomerName_None;

        public string DueDate => Garletor.TranslationStudio.Common.StringResources.ProjectsList_DueDate;

        [DependsUpon(nameof(Project))]
        public string ProjectDueDate
        {
            get
            {
                // The formatted value is always produced but is discarded when the due date is
                // DateTime.MaxValue, which is treated as "no due date" and shown as DueDate_None.
                var dueDate = Project.DueDate.ToString("dd MMM yyy HH:mm");

                string result = Project.DueDate != DateTime.MaxValue
                    ? dueDate
                    : Garletor.TranslationStudio.Common.StringResources.DueDate_None;
                // Only null if the resource string itself is null, so bindings always get a
                // string.
                return result ?? "";
            }
        }

        [DependsUpon(nameof(Project))]
        public string Location => Project.LocalDataFolder;

        public string WordsCaption => StringResources.WordCount_WordsCaption;

        /// <summary>
        /// TotalWordCount and the caption are joined with nothing between them, and no DependsUpon
        /// is declared, so a Project change is not signalled for this label.
        /// </summary>
        public string WordCountLabel => TotalWordCount + WordsCaption;

        [DependsUpon(nameof(Project))]
        public string SelectedProjectLabel => Project?.Name;

        [DependsUpon(nameof(Project))]
        public int TotalWordCount
        {
            get
            {
                // Cloud-download projects are not summed and return -1. Any other type sums the
                // total words of each language direction's analysis statistics, e.g. directions of
                // 1,200 and 800 words give 2,000.
                if (Project.ProjectType != Garletor.ProjectApi.ProjectType.CloudDownload)
                {
                    return Project?.LanguageDirections.Sum(ld => Project.GetAnalysisStatistics(ld).Total.Words) ?? 0;
                }

                return -1;
            }
        }

        [DependsUpon(nameof(Project))]
        public ICollection<Languages> Languages
        {
            get
            {
                return GetLanguages();
            }
        }

        [DependsUpon(nameof(Project))]
        public double CompletedPercentage
        {
            get
            {
                return GetProgressPercentage();
            }
        }

        [DependsUpon(nameof(Project))]
        public bool IsDownloadProjectToViewDetailsVisible => Project.ProjectType == Garletor.ProjectApi.ProjectType.CloudDownload;

        public bool HasNotifications
        {
            get => Get(() => HasNotifications);
            set => Set(() => HasNotifications, value);
        }

        public List<MenuControlCommandModel> ProjectItemsSource => _managerCommandsService.GetCommandsList();

        /// <summary>
        /// Always returns a single entry pairing the source language with every target language.
        /// </summary>
        private ICollection<Languages> GetLanguages()
        {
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
        /// Averages the segment completion of the translatable files over all target languages.
        /// Example: 2 source files and 3 targets give 6 file slots; if their percentages sum to 450
        /// the result is 450 / 6 = 75. Files without confirmation statistics count as 0.
        /// </summary>
        private double GetProgressPercentage()
        {
            var progressPercentageSum = 0d;

            foreach (var l in Project.TargetLanguages)
            {
                progressPercentageSum += Project.GetTranslatableFiles(l).Sum(f => f.ConfirmationStatistics?.PercentCompleteBySegments ?? 0);
            }

            var numerator = Project.GetTranslatableFiles(Project.SourceLanguage).Count();

            // If there are source files but no target languages, the product is zero and the
            // result is 100, as when the source has no translatable files.
            var denominator = Project.TargetLanguages.Count();

            // A zero product, from no source files or no targets, yields 100 instead of dividing
            // by zero. The double quotient is cast to decimal before rounding.
            var progress = (decimal)(numerator * denominator == 0 ? 100 : progressPercentageSum / (numerator * denominator));

            // Midpoints round away from zero, so 62.5 becomes 63.
            return (double)Math.Round(progress, 0, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Raises a change notification for ProjectDueDate alone, without reassigning Project, for
        /// callers that know the due date has changed.
        /// </summary>
        public void NotifyDueDateChanged()
        {
            NotifySet(nameof(ProjectDueDate));
        }

        private void OnDownloadCloudProject()
        {
            // The download goes through the shared menu command whose Id matches DownloadCloudProject,
            // with the project Guid as its parameter. If no such command exists, nothing happens.
            var downloadProjectCommand =
                ProjectItemsSource.FirstOrDefault(a =>
                    a.Id != null && a.Id.Equals(ActionNames.DownloadCloudProject.ToString()))?.Command;
            if (downloadProjectCommand != null)
            {
                downloadProjectCommand.Execute(Project.Guid);
            }
        }

        /// <summary>
        /// False when the command list has no DownloadCloudProject entry or that command refuses
        /// the project Guid.
        /// </summary>
        private bool CanDownloadProject()
        {
            var downloadProjectCommand =
                ProjectItemsSource.FirstOrDefault(a =>
                    a.Id != null && a.Id.Equals(ActionNames.DownloadCloudProject.ToString()))?.Command;
            return downloadProjectCommand != null && downloadProjectCommand.CanExecute(Project.Guid);
        }

        /// <summary>
        /// Flattens the grouped notifications and appends the ungrouped ones after them; a null
        /// collection on either side is treated as empty.
        /// </summary>
        public IEnumerable<INotification> AggregateNotifications(NotificationsChangedEvent notificationsChanged)
        {
            var groupNotifications = notificationsChanged.GroupNotifications?.SelectMany(g => g.Notifications)
                                     ?? Enumerable.Empty<INotification>();
            var notifications = notificationsChanged.Notifications ?? Enumerable.Empty<INotification>();
            return groupNotifications.Concat(notifications);
        }

        private void OnShowNotificationsEvent(NotificationsChangedEvent notificationsChanged)
        {
            var notifications = AggregateNotifications(notificationsChanged);
            // Returns early unless some changed notification belongs to this project, so unrelated
            // changes leave HasNotifications as it was.
            if (!notifications.Any(n => n.Owner.Equals(Project.Guid))) return;

            var notificationGroups = new System.Collections.ObjectModel.ObservableCollection<IGroupNotification>();

            // Groups are rebuilt from the service's full list rather than from the event. Within
            // each group, only notifications owned by this project or with a Guid.Empty owner are
            // kept.
            foreach (var group in _notificationsService.GroupNotifications)
            {
                var notificationList = new System.Collections.ObjectModel.ObservableCollection<INotification>();

                foreach (var notification in group.Notifications)
                {
                    if (!notification.Owner.Equals(Project.Guid) && !notification.Owner.Equals(Guid.Empty))
                    {
                        continue;
                    }

                    notificationList.Add(notification);
                }

                // Groups left empty after filtering are dropped.
                if (!notificationList.IsNullOrEmpty())
                {
                    var notificationGroup = new GroupNotification(group.Key)
                    {
                        Action = group.Action,
                        Title = group.Title,
                        IsActionVisible = group.IsActionVisible,
                        Notifications = notificationList
                    };
                    notificationGroups.Add(notificationGroup);
                }
            }

            // Published even when no groups remain; the flag is then true only if at least one
            // group survived.
            _eventAggregator.Publish(new HasNotificationsEvent(Project.Guid, notificationGroups));
            HasNotifications = !notificationGroups.IsNullOrEmpty();
        }

        private void OnNotificationsExpanderSelectedEvent(NotificationsExpanderSelectedEvent e)
        {
            // Only the card whose project matches clears its flag; the stored groups are not
            // touched.
            if (e.ProjectId.Equals(Project.Guid))
            {
                HasNotifications = false;
            }
        }

        private void OnProjectListSyncComplete(ProjectListSyncCompleteEvent e)
        {
            // Only cloud-sync projects re-raise Project after a sync; other types ignore the
            // event.
            if (Project.ProjectType == Garletor.ProjectApi.ProjectType.CloudSync)
            {
                RaisePropertyChanged(nameof(Project));
            }
        }

        /// <summary>
        /// Cards compare equal when their projects are equal, regardless of other card state.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ProjectCardViewModel projectCardViewModel)
            {
                return projectCardViewModel.Project.Equals(Project);
            }

            return false;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // Disposes the detail view model and clears the cache, so a later read of
            // ProjectDetailViewModel builds a new one.
            ProjectDetailViewModel?.Dispose();
            _projectDetailViewModel = null;
        }
    }
}
