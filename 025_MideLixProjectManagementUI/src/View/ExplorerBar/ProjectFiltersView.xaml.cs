/*
 * Keeps each pair of date filters, due date and creation date, from forming an inverted range.
 * When a From or To date picker drops down, its handler fetches the calendar from the editor's
 * template and reads the view model from DataContext. It then clears earlier disabled ranges and,
 * if the opposite bound is set, disables every day beyond that bound. All four handlers share one
 * view model field, refreshed on each open.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Infragistics.Windows;
using Infragistics.Windows.Editors;
using MideLix.ProjectManagement.UI.ViewModel.ExplorerBar;

namespace MideLix.ProjectManagement.UI.View.ExplorerBar
{
    /// <summary>
    /// Interaction logic for ProjectFiltersView.xaml
    /// </summary>
    [ExcludeFromCodeCoverage]
    public partial class ProjectFiltersView : UserControl
    {
        private ProjectsFiltersViewModel _viewModel;

        public ProjectFiltersView()
        {
            InitializeComponent();
        }

        private void dueDateFrom_DropDownOpened(object sender, RoutedEventArgs e)
        {
            XamMonthCalendar fromCalendar = Utilities.GetTemplateChild<XamMonthCalendar>(dueDateFrom);

            // DataContext must be a ProjectsFiltersViewModel. It is re-read on each open, so a
            // changed DataContext is picked up.
            _viewModel = (ProjectsFiltersViewModel)DataContext;
            // Clearing first drops the range set on an earlier open, so a To date that has been
            // removed or moved no longer blocks days.
            fromCalendar.DisabledDates.Clear();
            if (_viewModel.SelectedDueDateTo != null)
            {
                // If To is day 10, From disables day 11 through the latest representable date, so
                // From may still equal To.
                var fromRange = new CalendarDateRange(_viewModel.SelectedDueDateTo.Value.AddDays(1), DateTime.MaxValue);
                fromCalendar.DisabledDates.Add(fromRange);
            }
        }
        private void dueDateTo_DropDownOpened(object sender, RoutedEventArgs e)
        {
            XamMonthCalendar toCalendar = Utilities.GetTemplateChild<XamMonthCalendar>(dueDateTo);

            _viewModel = (ProjectsFiltersViewModel)DataContext;
            toCalendar.DisabledDates.Clear();
            if (_viewModel.SelectedDueDateFrom != null)
            {
                // Mirrors the From case: with From on day 10, To disables everything from the
                // earliest date up to day 9.
                var toRange = new CalendarDateRange(DateTime.MinValue, _viewModel.SelectedDueDateFrom.Value.AddDays(-1));
                toCalendar.DisabledDates.Add(toRange);
            }
        }

        private void createdFrom_DropDownOpened(object sender, RoutedEventArgs e)
        {
            XamMonthCalendar fromCalendar = Utilities.GetTemplateChild<XamMonthCalendar>(createdFrom);

            _viewModel = (ProjectsFiltersViewModel)DataContext;
            fromCalendar.DisabledDates.Clear();
            if (_viewModel.SelectedCreatedTo != null)
            {
                var fromRange = new CalendarDateRange(_viewModel.SelectedCreatedTo.Value.AddDays(1), DateTime.MaxValue);
                fromCalendar.DisabledDates.Add(fromRange);
            }
        }
        private void createdTo_DropDownOpened(object sender, RoutedEventArgs e)
        {
            XamMonthCalendar toCalendar = Utilities.GetTemplateChild<XamMonthCalendar>(createdTo);

            _viewModel = (ProjectsFiltersViewModel)DataContext;
            toCalendar.DisabledDates.Clear();
            if (_viewModel.SelectedCreatedFrom != null)
            {
                var toRange = new CalendarDateRange(DateTime.MinValue, _viewModel.SelectedCreatedFrom.Value.AddDays(-1));
                toCalendar.DisabledDates.Add(toRange);
            }
        }
    }
}
