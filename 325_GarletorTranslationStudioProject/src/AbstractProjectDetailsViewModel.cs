/*
 * Backs a project details form by exposing project fields, source-content and returning-package
 * settings, the customer choice and a due date split into separate date and time values.
 * Subclasses supply Validate and UpdateProject, and RefreshProject rebinds the model to another
 * project and its settings groups. DateTime.MaxValue stands for no due date: SetDatesProperties
 * turns it into two nulls, and GetDueDateFomDateAndTime turns a null date back into MaxValue. Most
 * setters write straight through to the project or settings objects and then raise a change
 * notification.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Garletor.Desktop.Platform.MVVM;
using Garletor.Desktop.Platform.Services;
using Garletor.ProjectApi;
using Garletor.ProjectApi.Settings;
using Garletor.TranslationStudio.ProjectManagement.ProjectWizard.ProjectGeneral;

namespace Garletor.TranslationStudio.ProjectManagement
{
    public abstract class AbstractProjectDetailsViewModel : ViewModelBase
    {
		private IProject _project;
		private DateTime? _dueDateDate;
		private readonly ICustomersProvider _customersProvider;
		private readonly bool _isCreatingNewProject;
		private ObservableCollection<CustomerItem> _customers;
		private SourceContentSettings _sourceContentSettings;
		private ReturningPackageSettings _returningPackageSettings;

		public DelegateCommand CustomersDelegateCommand { get; }

		/// <summary>
		/// Checks stay editable while a project is being created; for an existing project they stay
		/// editable only when it was not imported.
		/// </summary>
		public bool AreChecksEnabled => _isCreatingNewProject || !_project.IsImported;

		public bool IsLocationEnabled => !_project.IsInPlace;

		public bool IsLocationVisible => !_isCreatingNewProject;

		public bool IsProjectNameEnabled => !_project.IsInPlace;

		public bool IsProjectNameVisible => !_isCreatingNewProject;

		/// <summary>
		/// Reads as new project OR (not IsLCProject AND not IsImported), because &amp;&amp; binds
		/// tighter than ||.
		/// </summary>
		public bool IsAllowSourceEditingEnabled => _isCreatingNewProject || !_project.IsLCProject && !_project.IsImported;
		public bool IsSdlxliffReportVisible => !_isCreatingNewProject && _project.ProjectTemplate != null && _project.ProjectTemplate.IsGSTemplate();


		public bool GenerateSdlxliffReport
		{
			get => Get(() => GenerateSdlxliffReport);
			set => Set(() => GenerateSdlxliffReport, value);
		}

        public string ProjectDescription
        {
            get => _project.Description;
            set
            {
                _project.Description = value;
                RaisePropertyChanged(nameof(ProjectDescription));
            }
        }

		public DateTime? DueDateDate
		{
			get => _dueDateDate;
			set
			{
                // The old value is kept so UpdateTime can tell a date picked where there was none
                // apart from a date that was changed or cleared.
                var previousDate = _dueDateDate;
				_dueDateDate = value;
				UpdateTime(previousDate);
			}
		}

		public DateTime? DueDateTime
		{
			get => Get(() => DueDateTime);
			set => Set(() => DueDateTime, value);
		}

		public ObservableCollection<CustomerItem> Customers
		{
			get => _customers;
			set
			{
				_customers = value;
				RaisePropertyChanged(nameof(Customers));
			}
		}

		public CustomerItem SelectedCustomer
		{
			get => Get(() => SelectedCustomer);
			set => Set(() => SelectedCustomer, value);
		}

		public bool AllowSourceEditing
		{
			get { return _sourceContentSettings.AllowSourceEditing; }
			set
			{
				_sourceContentSettings.AllowSourceEditing = value;
				// Turning source editing off also clears merging across paragraphs, so that flag
				// never stays set while its checkbox is disabled.
				UpdateEnableMergingSegmentsCheckbox();
				RaisePropertyChanged(nameof(AllowSourceEditing));
			}
		}

        [DependsUpon(nameof(AllowSourceEditing))]
        public bool EnableMergingSegmentsIsEnabled => _sourceContentSettings.AllowSourceEditing && !_project.IsImported;

		public bool EnableMergingSegmentsAcrossParagraph
		{
			get { return _sourceContentSettings.AllowMergeAcrossParagraphs; }
			set
			{
				_sourceContentSettings.AllowMergeAcrossParagraphs = value;
				RaisePropertyChanged(nameof(EnableMergingSegmentsAcrossParagraph));
			}
		}

		public bool UseTokenizationForAsianProject
		{
			get { return _sourceContentSettings.EnableIcuTokenization; }
			set
			{
				_sourceContentSettings.EnableIcuTokenization = value;
				RaisePropertyChanged(nameof(UseTokenizationForAsianProject));
			}
		}

		public bool RunVerificationBeforeReturningPackage
		{
			get { return _returningPackageSettings.RunVerificationBeforeReturningPackage;}
			set
			{
				_returningPackageSettings.RunVerificationBeforeReturningPackage = value;
				RaisePropertyChanged(nameof(RunVerificationBeforeReturningPackage));
			}
		}

		private void Execute_CustomersDelegateCommand()
		{
			// The current customer is captured before browsing because the list is replaced
			// afterwards; it is then matched again with Equals, and if it no longer appears the
			// selection becomes null.
			var selectedCustomer = SelectedCustomer?.Customer;
			_customersProvider.BrowseCustomers();
			Customers = _customersProvider.GetCustomers();
			SelectedCustomer = Customers.FirstOrDefault(c => Equals(c.Customer, selectedCustomer));
		}

		public AbstractProjectDetailsViewModel(IProject project, ICustomersProvider customersProvider, SourceContentSettings sourceContentSettings, ReturningPackageSettings returningPackageSettings, bool isCreatingNewProject)
		{
			_project = project;
			// This runs after _project is assigned because it reads the project's due date.
			SetDatesProperties();
			_customersProvider = customersProvider;
			_isCreatingNewProject = isCreatingNewProject;
			_customers = _customersProvider.GetCustomers();
			SelectedCustomer = _customers.FirstOrDefault(c =>
				Equals(c.Customer, _project.Customer));
			CustomersDelegateCommand = new DelegateCommand(Execute_CustomersDelegateCommand);

			_sourceContentSettings = sourceContentSettings;
			_returningPackageSettings = returningPackageSettings;

			// New projects take source editing and paragraph merging from the user's saved
			// settings, overwriting those values in the passed settings object.
			if (isCreatingNewProject)
			{
				var userInterfaceOptions = GlobalServices.UserSettingsService.UserSettings.GetSettingsGroup<SourceContentSettings>();
				_sourceContentSettings.AllowSourceEditing = userInterfaceOptions.AllowSourceEditing;
				_sourceContentSettings.AllowMergeAcrossParagraphs = userInterfaceOptions.AllowMergeAcrossParagraphs;
			}

			// The report option starts on only when the start task template has a subtask whose Id
			// equals this fixed string.
			GenerateSdlxliffReport = _project.StartTaskTemplate != null &&
									 _project.StartTaskTemplate.SubTaskTemplates.Any(t => t.Id.Equals("Garletor.ProjectApi.AutomaticTasks.MtqeAnalysis"));
		}

		public abstract bool Validate();

		public abstract void UpdateProject();

		public virtual void RefreshProject(IProject project)
		{
			_project = project;
			_sourceContentSettings = _project.Settings.GetSettingsGroup<SourceContentSettings>();
			_returningPackageSettings = _project.Settings.GetSettingsGroup<ReturningPackageSettings>();
			// Reselects from the existing Customers list without reloading it; the due date fields
			// are not refreshed here.
			SelectedCustomer = Customers.FirstOrDefault(c =>
				Equals(c.Customer, _project.Customer));
		}

		public void SetDatesProperties()
		{
			if (_project.DueDate == DateTime.MaxValue)
			{
				// The date is set before the time because setting a date where none was makes
				// UpdateTime default the time to 18:00, which the next DueDateTime assignment then
				// replaces with the project's real time.
				DueDateDate = null;
				DueDateTime = null;
			}
			else
			{
				DueDateDate = _project.DueDate;
				DueDateTime = _project.DueDate;
			}
		}

        private void UpdateTime(DateTime? previousDate)
		{
			// A date picked where none was gets a default time of 18:00:00. Only its hour, minute
			// and second matter later, since GetDueDateFomDateAndTime takes the day from
			// DueDateDate.
			if (!previousDate.HasValue && _dueDateDate.HasValue)
			{
				var time = new DateTime(DateTime.Now.Year,DateTime.Now.Month,DateTime.Now.Day,18,0,0);
				DueDateTime = time;
                RaisePropertyChanged(nameof(DueDateTime));
            }

			// Clearing the date clears the time as well, so a time never remains without a date.
			if (!_dueDateDate.HasValue)
			{
				DueDateTime = null;
                RaisePropertyChanged(nameof(DueDateTime));
            }

        }

		/// <summary>
		/// Combines the day of DueDateDate with the clock time of DueDateTime. For example, day D
		/// with 09:30:15 gives D at 09:30:15, a missing time gives D at 18:00:00, and a missing
		/// date gives MaxValue whatever the time.
		/// </summary>
		public DateTime GetDueDateFomDateAndTime()
		{
			if(DueDateDate != null)
			{
				if (DueDateTime != null)
				{
					return new DateTime(DueDateDate.Value.Year, DueDateDate.Value.Month, DueDateDate.Value.Day,
						DueDateTime.Value.Hour, DueDateTime.Value.Minute, DueDateTime.Value.Second);
				}
				return new DateTime(DueDateDate.Value.Year, DueDateDate.Value.Month, DueDateDate.Value.Day, 18, 0, 0);
			}
			return DateTime.MaxValue;
		}

		/// <summary>
		/// Drops fractions of a second and resets Kind to Unspecified; for example, 10:15:30.750
		/// UTC becomes 10:15:30 with no kind.
		/// </summary>
		protected DateTime Normalize(DateTime dt)
		{
			return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, DateTimeKind.Unspecified);
		}

        private void UpdateEnableMergingSegmentsCheckbox()
        {
            if (!_sourceContentSettings.AllowSourceEditing)
            {
                EnableMergingSegmentsAcrossParagraph = false;
            }
        }
	}
}
