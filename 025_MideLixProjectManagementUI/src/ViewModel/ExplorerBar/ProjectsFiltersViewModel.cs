using System;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Model;

namespace MideLix.ProjectManagement.UI.ViewModel.ExplorerBar
{
    /// <summary>
    /// The manager's explorer bar filters: the days a project's due date and creation date fall between. Each change
    /// tells the projects list the filter (none when no day is picked) and how many of the two are applied.
    /// </summary>
    public class ProjectsFiltersViewModel : ViewModelBase
    {
        private readonly IEventAggregator _eventAggregator;

        public ProjectsFiltersViewModel(IEventAggregator eventAggregator)
        {
            _eventAggregator = eventAggregator;
        }

        public DateTime? SelectedDueDateFrom
        {
            get => Get(() => SelectedDueDateFrom);
            set { if (Set(() => SelectedDueDateFrom, value)) SetFilter(); }
        }

        public DateTime? SelectedDueDateTo
        {
            get => Get(() => SelectedDueDateTo);
            set { if (Set(() => SelectedDueDateTo, value)) SetFilter(); }
        }

        public DateTime? SelectedCreatedFrom
        {
            get => Get(() => SelectedCreatedFrom);
            set { if (Set(() => SelectedCreatedFrom, value)) SetFilter(); }
        }

        public DateTime? SelectedCreatedTo
        {
            get => Get(() => SelectedCreatedTo);
            set { if (Set(() => SelectedCreatedTo, value)) SetFilter(); }
        }

        private void SetFilter()
        {
            var dueDate = SelectedDueDateFrom != null || SelectedDueDateTo != null;
            var created = SelectedCreatedFrom != null || SelectedCreatedTo != null;
            var filter = dueDate || created
                ? new ProjectDatesFilter(SelectedDueDateFrom, SelectedDueDateTo, SelectedCreatedFrom, SelectedCreatedTo)
                : null;
            _eventAggregator.Publish(new ProjectFiltersChangedEvent(filter, (dueDate ? 1 : 0) + (created ? 1 : 0)));
        }
    }
}
