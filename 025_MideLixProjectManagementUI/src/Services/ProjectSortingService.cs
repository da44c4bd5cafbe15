/*
 * Keeps the current and last sort option for project cards, loads and saves them in a user
 * settings group, and sorts cards by name, creation date, due date or word count. Choosing the
 * same option twice in a row flips the direction. The first call sorts ascending and records the
 * option as selected; the next sorts descending and resets the selection to None, while the last
 * option keeps it. Each change to either option publishes an event. GetSortingSettings supplies
 * the direction that SortOnFirstLoad uses; without that call the direction stays false.
 */
using System.Collections.Generic;
using System.Linq;
using Garletor.Core.Settings;
using Garletor.Desktop.Platform.Extensions;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using MideLix.ProjectManagement.UI.Events;
using MideLix.ProjectManagement.UI.Helpers;
using MideLix.ProjectManagement.UI.Interfaces;
using MideLix.ProjectManagement.UI.Settings;

namespace MideLix.ProjectManagement.UI.Services
{
    public class ProjectSortingService : ViewModelBase, IProjectSortingService
    {
        private readonly IUserSettingsService _userSettingsService;
        private readonly IEventAggregator _eventAggregator;
        private readonly WonderlandSettings _settings;
        /// <summary>
        /// Read only by first-load sorting; later sorts derive their direction from
        /// SelectedSortingOption.
        /// </summary>
        private bool _isAscendingSorting;
        private SortingOptions _selectedSortingOption;
        /// <summary>
        /// Keeps the last sorted option even after a descending sort resets SelectedSortingOption
        /// to None.
        /// </summary>
        private SortingOptions _lastSelectedSortingOption;

        public ProjectSortingService(IUserSettingsService userSettingsService, IEventAggregator eventAggregator)
        {
            _userSettingsService = userSettingsService;
            _eventAggregator = eventAggregator;
            _settings = _userSettingsService.UserSettings.GetSettingsGroup<WonderlandSettings>();
        }

        public SortingOptions SelectedSortingOption
        {
            get => _selectedSortingOption;
            set
            {
                // Events go out only on a real change, so assigning the same option again
                // publishes nothing.
                if (_selectedSortingOption != value)
                {
                    _selectedSortingOption = value;
                    _eventAggregator.Publish(new Events.SortingOptionChangedEvent(_selectedSortingOption));
                }
            }
        }

        public SortingOptions LastSelectedSortingOption
        {
            get => _lastSelectedSortingOption;
            set
            {
                if (_lastSelectedSortingOption != value)
                {
                    _lastSelectedSortingOption = value;
                    _eventAggregator.Publish(new Events.LastSortingOptionChangedEvent(_lastSelectedSortingOption));
                }
            }
        }

        public void GetSortingSettings()
        {
            // Without a settings group, both options default to CreationDate with descending
            // order.
            if (_settings != null)
            {
                ApplySortingSettings(
                    _settings.SelectedSortingOption,
                    _settings.LastSelectedSortingOption,
                    _settings.IsAscendingSorting
                );
            }
            else
            {
                ApplySortingSettings(SortingOptions.CreationDate, SortingOptions.CreationDate, false);
            }
        }

        public void SaveSortingSettings()
        {
            if (_settings != null)
            {
                _settings.SelectedSortingOption = SelectedSortingOption;
                _settings.LastSelectedSortingOption = LastSelectedSortingOption;
                // The direction is derived rather than copied from _isAscendingSorting. It is true
                // whenever SelectedSortingOption differs from the enum's zero value.
                _settings.IsAscendingSorting = SelectedSortingOption != 0;
                // The settings object is changed in place and then passed back to the user
                // settings.
                _userSettingsService.UserSettings.AddSettingsGroup(_settings);
            }
        }

        public List<IProjectCardViewModel> Sort(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions)
        {
            return SortProjects(allProjects, sortingOptions, false);
        }

        public List<IProjectCardViewModel> SortOnFirstLoad(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions)
        {
            return SortProjects(allProjects, sortingOptions, true);
        }

        public List<IProjectCardViewModel> SortProjects(List<IProjectCardViewModel> allProjects, SortingOptions sortingOptions, bool isFirstLoad)
        {
            // With Alphabetically selected, sorting Alphabetically again gives false, so the sort
            // is descending. With None selected it gives true.
            var isAscending = isFirstLoad ? _isAscendingSorting : SelectedSortingOption != sortingOptions;

            switch (sortingOptions)
            {
                case SortingOptions.Alphabetically:
                    // OrderBy is stable, so cards with equal keys keep their input order.
                    allProjects = isAscending
                        ? allProjects.OrderBy(p => p.Name).ToList()
                        : allProjects.OrderByDescending(p => p.Name).ToList();
                    SelectedSortingOption = isAscending ? SortingOptions.Alphabetically : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.Alphabetically;
                    break;

                case SortingOptions.CreationDate:
                    allProjects = isAscending
                        ? allProjects.OrderBy(p => p.Project.CreatedAt).ToList()
                        : allProjects.OrderByDescending(p => p.Project.CreatedAt).ToList();
                    SelectedSortingOption = isAscending ? SortingOptions.CreationDate : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.CreationDate;
                    break;

                case SortingOptions.DueDate:
                    allProjects = isAscending
                        ? allProjects.OrderBy(p => p.Project.DueDate).ToList()
                        : allProjects.OrderByDescending(p => p.Project.DueDate).ToList();
                    SelectedSortingOption = isAscending ? SortingOptions.DueDate : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.DueDate;
                    break;

                case SortingOptions.WordCount:
                    allProjects = isAscending
                        ? allProjects.OrderBy(p => p.TotalWordCount).ToList()
                        : allProjects.OrderByDescending(p => p.TotalWordCount).ToList();
                    SelectedSortingOption = isAscending ? SortingOptions.WordCount : SortingOptions.None;
                    LastSelectedSortingOption = SortingOptions.WordCount;
                    break;

                // Covers None and any option not listed above, and the list comes back unsorted.
                // On first load the last option becomes the selection, and a SortingAppliedEvent
                // announces it.
                default:
                    if (isFirstLoad)
                    {
                        SelectedSortingOption = LastSelectedSortingOption;
                        _eventAggregator.Publish(
                            new SortingAppliedEvent(LastSelectedSortingOption, true)
                        );
                    }
                    break;
            }
            return allProjects;
        }

        /// <summary>
        /// Goes through the property setters so that changed options publish their events; the
        /// direction is set without an event.
        /// </summary>
        private void ApplySortingSettings(SortingOptions selected, SortingOptions last, bool isAscending)
        {
            SelectedSortingOption = selected;
            LastSelectedSortingOption = last;
            _isAscendingSorting = isAscending;
        }

        public string GenerateSortingText(SortingOptions option, string baseText)
        {
            // After a descending sort the selection is None, so the last option still gets the
            // bullet. For example, with Last set to WordCount, only WordCount is marked.
            var isSelected = (SelectedSortingOption == SortingOptions.None && LastSelectedSortingOption == option) || SelectedSortingOption == option;
            // Unselected labels get two spaces so their text lines up with the bulleted one.
            return isSelected ? "• " + baseText : "  " + baseText;
        }
    }
}
