using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Core.Globalization;
using Garletor.Desktop.Platform.MVVM;
using Garletor.ProjectApi;
using Garletor.TranslationStudio.Common.ProjectLanguagesControl;
using MideLix.ProjectManagement.UI.Interfaces.Reports;

namespace MideLix.ProjectManagement.UI.ViewModel.Reports
{
    /// <summary>
    /// A project's reports (those of its automatic tasks) in two lists: the languages they are in, and the reports of the
    /// language picked, of which the user picks one.
    /// </summary>
    public class ReportsExplorerBarViewModel : ViewModelBase, IReportsExplorerBarViewModel
    {
        private readonly IProject _project;
        private IReport _selectedReport;

        /// <param name="languageItemsProvider">The application's languages; the lists here hold the reports' own.</param>
        /// <param name="selectFirstReport">Whether the first report is picked at once (otherwise the user picks one).</param>
        public ReportsExplorerBarViewModel(IProject project, ILanguageItemsProvider languageItemsProvider, bool selectFirstReport)
        {
            _project = project;
            AllReports = new ObservableCollection<IReport>(
                (project.AutomaticTasks ?? new IAutomaticTask[0]).Where(task => task?.Reports != null).SelectMany(task => task.Reports));
            LoadComboBoxes(selectFirstReport);
        }

        public event EventHandler SelectedReportChanged;

        public ObservableCollection<IReport> AllReports { get; }

        /// <summary>
        /// The languages of the reports, the project's source language (for reports of no one language) first.
        /// </summary>
        public IList<Language> Languages
        {
            get => Get(() => Languages);
            private set => Set(() => Languages, value);
        }

        public Language SelectedLanguage
        {
            get => Get(() => SelectedLanguage);
            set
            {
                if (Set(() => SelectedLanguage, value))
                {
                    Reports = AllReports.Where(report => Equals(report.Language ?? _project.SourceLanguage, value)).ToList();
                }
            }
        }

        public IList<IReport> Reports
        {
            get => Get(() => Reports);
            private set => Set(() => Reports, value);
        }

        public IReport SelectedReport
        {
            get => _selectedReport;
            set
            {
                if (_selectedReport != value)
                {
                    _selectedReport = value;
                    RaisePropertyChanged(nameof(SelectedReport));
                    SelectedReportChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// After a report was deleted (and taken out of AllReports): the lists again, with the first report picked.
        /// </summary>
        public void LoadComboBoxesAfterDelete()
        {
            LoadComboBoxes(true);
        }

        private void LoadComboBoxes(bool selectFirstReport)
        {
            Languages = AllReports.Select(report => report.Language ?? _project.SourceLanguage).Distinct()
                .OrderBy(language => Equals(language, _project.SourceLanguage) ? 0 : 1).ToList();
            SelectedLanguage = null;
            SelectedLanguage = Languages.FirstOrDefault();
            Reports ??= new List<IReport>();
            SelectedReport = selectFirstReport ? Reports.FirstOrDefault() : null;
        }
    }
}
