/*
 * Builds sample view models for the designer: a wizard window with one page, and a job page
 * listing three jobs. Each property getter builds a new instance on every read rather than caching
 * one.
 */
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using Garletor.Desktop.Platform;
using Garletor.Desktop.Platform.Services;
using Garletor.Platform.UI.DesignTime;
using Garletor.Platform.UI.Wizard.Framework;

namespace Garletor.Platform.UI.DesignTime
{
	[ExcludeFromCodeCoverage]
	internal static class DesignData
	{
		/// <summary>
		/// Mock view model for the design time support window.
		/// </summary>
		public static WizardWindowViewModel WizardDetailsViewModel
		{
			get { return GetViewModel(); }
		}

		public static DesignTimeJobPageViewModel JobPageViewModel
		{
			get { return GetJobPageViewModel(); }
		}

		#region Private Methods

		private static WizardWindowViewModel GetViewModel()
		{
			// Only the telemetry tracker is supplied; the other three constructor arguments are
			// null.
			var viewModel = new WizardWindowViewModel(null, new FakeTelemetryTracker(), null, null)
			{
				WizardTitle = "Mock wizard title",
				HeaderType = WizardHeaderType.Details,
			};
			viewModel.Pages = new ObservableCollection<IWizardPageVM>
            {
                new DesignTimeWizardPageViewModel
                {
                    IsAvailable = true,
                    PageTitle = "Mock page title",
                    PageDescription = "Mock page description: Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat.",
                    Icon = new Garletor.Desktop.Platform.Styles.ImageResources.UserIcons()["UserSettingsIcon"]
                        as System.Windows.Media.DrawingImage
                },
            };

			// Runs after Pages has been assigned, as the last step before the view model is
			// returned.
			viewModel.InitializeNavigation();

			return viewModel;
		}

		private static DesignTimeJobPageViewModel GetJobPageViewModel()
		{
			var viewModel = new DesignTimeJobPageViewModel();

			// The three jobs cover the Completed, Running and Pending states at 100, 42 and 0
			// percent, so the list shows each state side by side.
			viewModel.WorkItems = new ObservableCollection<WorkItem>
			{
				new JobItem(new FakeJob() { Name = "Doctor doctor", PercentComplete = 100, StatusMessage = "Diagnostic process complete", Status = JobStatus.Completed }),
				new JobItem(new FakeJob() { Name = "Calibrate computation cluster", PercentComplete = 42, StatusMessage = "Calibration in progress...", Status = JobStatus.Running }),
				new JobItem(new FakeJob() { Name = "Post-processing spectral analysis", PercentComplete = 0, StatusMessage = string.Empty, Status = JobStatus.Pending }),
			};

			return viewModel;
		}
		#endregion
	}
}
